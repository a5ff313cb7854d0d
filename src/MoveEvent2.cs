using System;
using System.Drawing;
using System.Windows.Forms;

namespace WSBuilder
{
    /// <summary>
    /// Moves the form's dummy, the copy made at a given point (such as a card of the opponent's
    /// damage row), toward (newX, newY) in speed ticks. The caller disposes the dummy.
    /// </summary>
    public class MoveEvent2
    {
        public screen form;
        public int newX;
        public int newY;
        public float speed;
        public Timer time;

        public void timer_Tick(object sender, EventArgs e)
        {
            PictureBox moving = form.dummy;
            if (speed > 0 && !moving.IsDisposed)
            {
                moving.Location = new Point(Convert.ToInt32(moving.Location.X + (newX - moving.Location.X) / speed), Convert.ToInt32(moving.Location.Y + (newY - moving.Location.Y) / speed));
                speed--;
                return;
            }
            time.Stop();
            time.Dispose();
        }
    }
}
