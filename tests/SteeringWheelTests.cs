using System;
using System.Linq;
using UnityEngine;
using Xunit;

namespace ScriptTests
{
	// Screen height 1080: the wheel's rect is (10, 530, 550, 550), its centre (285, 275) in mouse coordinates.
	public class SteeringWheelTests
	{
		SteeringWheel wheel;

		// A new wheel, as the example plays it: pressed at the first point, held, let go at the last, one frame each.
		float Drag(params (float x, float y)[] points)
		{
			Host.objects.Clear();
			Screen.height = 1080;
			wheel = new GameObject().AddComponent<SteeringWheel>();
			wheel.wheelTexture = new Texture2D(550, 550);
			for (int i = 0; i < points.Length; i++)
			{
				Input.mousePosition = new Vector3(points[i].x, points[i].y, 0);
				Input.buttonDown = i == 0;
				Input.buttonUp = i == points.Length - 1;
				Host.Frame(0.25f);
			}
			return wheel.GetAngle();
		}

		// Two turns round the centre at radius 100, from just past the top; clockwise turns right.
		float Circle(int sign) => Drag(Enumerable.Range(0, 25).Select(i => (i * 30 + 15) * Math.PI / 180)
			.Select(a => (285 + sign * 100 * (float)Math.Sin(a), 275 + 100 * (float)Math.Cos(a))).ToArray());

		[Fact]
		public void DragLeftOfTheCentreTurnsPositiveAndRightNegative()
		{
			Assert.Equal(90, Drag((285, 375), (185, 275)), 3);
			Assert.Equal(-90, Drag((285, 375), (385, 275)), 3);
		}

		[Fact]
		public void AngleStopsAtFiveHundredEachWay()
		{
			Assert.Equal(-500, Circle(1));
			Assert.Equal(500, Circle(-1));
		}

		[Fact]
		public void PressOutsideTheRectOrNearTheCentreDoesNotTurn()
		{
			Assert.Equal(0, Drag((285, 800), (185, 275)));
			Assert.Equal(0, Drag((285, 375), (295, 285), (285, 265)));
		}

		[Fact]
		public void LetGoItReturnsToExactlyZeroAtFreeSpeed()
		{
			foreach (int x in new[] { 185, 385 })
			{
				float angle = Drag((285, 375), (x, 275));
				Host.Frame(0.25f);
				Assert.Equal(angle - Math.Sign(angle) * wheel.wheelFreeSpeed * 0.25f, wheel.GetAngle(), 3);
				Host.Frame(0.25f);
				Assert.Equal(0, wheel.GetAngle());
			}
		}
	}
}
