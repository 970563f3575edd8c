/*
 * Wraps a WPF control of type T in a Windows Forms window. The constructor sets the caption and an
 * optional icon, then stores the control through the typed HostedControl property and passes it to
 * the base class for display. Errors raised while hosting are shown in a message box instead of
 * leaving the constructor.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using Control = System.Windows.Controls.Control;

namespace CommonControls.Containers
{
    public class WPFHost<T> : WPFHostBase where T : Control
    {
        public WPFHost(T control, string title, Icon icon)
        {
            Initialize(control, title, icon);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Initialize(Control control, string title, Icon icon)
        {
            this.Text = title;
            if (icon != null)
            {
                Icon = icon;
            }
            // The cast back to T cannot fail when called from the constructor, which already
            // passes a T.
            SetControl((T)control);
        }

        public new T HostedControl
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (T)base.HostedControl; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { base.HostedControl = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetControl(T ctl)
        {
            try
            {
                HostedControl = ctl;
                if (HostedControl != null)
                {
                    SetHostedControl(ctl);
                }
            }
            catch (Exception e) { MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand); }
        }
    }
}
