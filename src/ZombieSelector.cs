/*
 * A menu zombie sprite with a separate arm rectangle. Drawing calls go to both parts, and pointAt
 * rotates the arm according to a point.
 */
using System;
using Microsoft.Xna.Framework;
using XNACS1Lib;

namespace TordaNor
{
	class ZombieSelector : XNACS1Rectangle
	{
		readonly XNACS1Rectangle pointerArm;

		public ZombieSelector(Vector2 center) : base(center, 22, 45, "zombiemenu", false)
		{
			pointerArm = new XNACS1Rectangle (new Vector2 (this.Center.X - 4.5f, this.Center.Y + 6.5f), 40, 8, "zombiemenuarm", false);
		}

		public override void AddToAutoDrawSet ()
		{
			base.AddToAutoDrawSet ();
			if(pointerArm != null)
				pointerArm.AddToAutoDrawSet ();
		}

		public override void TopOfAutoDrawSet ()
		{
			base.TopOfAutoDrawSet ();
			pointerArm.TopOfAutoDrawSet ();
		}

		public override void RemoveFromAutoDrawSet ()
		{
			base.RemoveFromAutoDrawSet ();
			pointerArm.RemoveFromAutoDrawSet ();
		}

		public void pointAt(Vector2 point)
		{
			// The angle is the Atan2 of selector minus point, in degrees, rounded, then offset by
			// 200. A point straight to the left gives 0, so the arm angle is -200.
			var dy = this.CenterY - point.Y;
			var dx = this.CenterX - point.X;
			var angle = Math.Atan2 (dy, dx);
			var radToDegrees = angle * 180 / Math.PI;
			var armAngle = (float)Math.Round (radToDegrees, 0);
			armAngle -= 200;
			pointerArm.RotateAngle = armAngle;
		}


	}
}
