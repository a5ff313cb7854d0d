using System;
using System.Drawing;
using System.Windows.Forms;

namespace WSBuilder
{
    /// <summary>
    /// One card move on the table, driven by its own timer. Each tick closes 1/speed of the way
    /// to (newX, newY), and the count goes down by one, so the picture lands after speed ticks.
    /// With a dummy of its own, the move disposes it at the end and then runs AfterFinish. With
    /// only a form, it moves the form's newpb and keeps the form's dummy pointing at it, so that
    /// the caller's follow-up code can dispose it.
    /// </summary>
    public class MoveEvent
    {
        public Delegate method;
        public object[] args;
        public Action AfterFinish;
        public PictureBox dummy;
        public screen form;
        public int newX;
        public int newY;
        public float speed;
        public Timer time;

        public void timer_Tick(object sender, EventArgs e)
        {
            PictureBox moving = Moving();
            if (speed > 0 && !moving.IsDisposed)
            {
                moving.Location = new Point(Convert.ToInt32(moving.Location.X + (newX - moving.Location.X) / speed), Convert.ToInt32(moving.Location.Y + (newY - moving.Location.Y) / speed));
                speed--;
                return;
            }
            time.Stop();
            time.Dispose();
            if (dummy != null)
                dummy.Dispose();
            if (AfterFinish != null)
                AfterFinish();
        }

        protected virtual PictureBox Moving()
        {
            if (dummy != null)
                return dummy;
            form.dummy = form.newpb;
            return form.newpb;
        }
    }
}
