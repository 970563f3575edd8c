/*
 * A Windows Forms form that embeds a WPF control. The WPF control sits in an ElementHost inside a
 * panel, and the form's layout comes from its resource file. Subclasses pass their WPF control to
 * SetHostedControl, which stores it and attaches it as the host's child. The form can appear
 * without becoming the active window.
 */
namespace CommonControls.Containers
{
    using System;
    using System.Windows.Forms;
    using System.Windows.Forms.Integration;

    public class WPFHostBase : Form
    {
        #region Fields

        private System.Windows.Controls.Control _hostedControl = null;

        private System.ComponentModel.IContainer components = null;

        private Panel panel;

        private ElementHost elementHost;

        #endregion

        #region Constructors

        public WPFHostBase()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returning true lets the form be shown without taking focus from whichever window is
        /// currently active.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }

        protected System.Windows.Controls.Control HostedControl
        {
            get
            {
                return this._hostedControl;
            }

            set
            {
                this._hostedControl = value;
            }
        }

        #endregion

        #region Methods

        #region Protected Methods

        /// <summary>
        /// The control is stored even when null, but only a non-null value is attached. Passing
        /// null therefore leaves the previous child visible. Any exception is shown in an error
        /// message box rather than propagated.
        /// </summary>
        protected void SetHostedControl( System.Windows.Controls.Control ctl )
        {
            try
            {
                this.HostedControl = ctl;

                if( this.HostedControl != null )
                {
                    this.elementHost.Child = this.HostedControl;
                }
            }
            catch( Exception e )
            {
                MessageBox.Show( e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( this.components != null )
                {
                    this.components.Dispose();
                }
            }

            base.Dispose( disposing );
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// ApplyResources supplies sizes, positions and docking from the form's resources. Layout
        /// is suspended while the controls are set up so that it runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( WPFHostBase ) );
            this.panel = new Panel();
            this.elementHost = new ElementHost();
            this.panel.SuspendLayout();
            this.SuspendLayout();

            // panel
            this.panel.AccessibleDescription = null;
            this.panel.AccessibleName = null;
            resources.ApplyResources( this.panel, "panel" );
            this.panel.BackgroundImage = null;
            this.panel.Controls.Add( this.elementHost );
            this.panel.Font = null;
            this.panel.Name = "panel";

            // elementHost
            this.elementHost.AccessibleDescription = null;
            this.elementHost.AccessibleName = null;
            resources.ApplyResources( this.elementHost, "elementHost" );
            this.elementHost.BackgroundImage = null;
            this.elementHost.Font = null;
            this.elementHost.Name = "elementHost";
            this.elementHost.Child = null;

            // WPFHostBase
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add( this.panel );
            this.Font = null;
            this.Name = "WPFHostBase";
            this.panel.ResumeLayout( false );
            this.panel.PerformLayout();
            this.ResumeLayout( false );
        }

        #endregion

        #endregion
    }
}
