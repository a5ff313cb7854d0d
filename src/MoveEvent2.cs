using System.Windows.Forms;

namespace WSBuilder
{
    /// <summary>
    /// Moves the form's dummy, the copy made at a given point (such as a card of the opponent's
    /// damage row), toward (newX, newY) in speed ticks. The caller disposes the dummy.
    /// </summary>
    public class MoveEvent2 : MoveEvent
    {
        protected override PictureBox Moving()
        {
            return form.dummy;
        }
    }
}
