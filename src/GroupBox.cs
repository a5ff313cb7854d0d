namespace WSBuilder {
    using System;
    using System.Windows.Forms;
    
    public class GroupBox : System.Windows.Forms.GroupBox {
        protected override void OnMouseLeave(EventArgs e) {
            // MouseLeave also fires when the mouse moves onto a child control;
            // ignore it while the mouse is still inside the box
            if (this.ClientRectangle.Contains(this.PointToClient(Control.MousePosition))) return;
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Only passes through to the base class, with no added behaviour.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e) {
            base.OnMouseMove(e);
        }
    }
}
