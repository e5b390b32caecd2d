/*
 * Shows a busy overlay on top of a host control. Holder must be set before ShowSplash or
 * HideSplash do anything. ShowSplash disables the host's current children, adds this control in
 * front and keeps it centred whenever the host is resized. HideSplash re-enables the host's
 * children, detaches the resize handler and removes the overlay. A shared Instance is offered, but
 * the constructor is public.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WifiC4Config.UserControls
{
    public partial class Splash : UserControl
    {
        private static Splash _instance;
        public static Splash Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new Splash();

                return _instance;
            }
        }

        private Control _Holder;
        public Control Holder
        {
            set
            {
                this._Holder = value;
                // Centres the overlay right away. The handler ignores the null sender and args.
                Holder_SizeChanged(null,null);
            }
        }

        public Splash()
        {
            InitializeComponent();

            this.Visible = false;
        }
     

        public void ShowSplash()
        {
            if (_Holder == null)
                return;

            // This loop runs before the overlay is added, so the overlay stays enabled. HideSplash
            // later enables every child, whatever its state was before.
            foreach (Control c in _Holder.Controls)
            {
                c.Enabled = false;
            }

            // Removing the handler before adding it keeps exactly one subscription when ShowSplash
            // is called repeatedly.
            _Holder.SizeChanged -= Holder_SizeChanged;
            _Holder.SizeChanged += Holder_SizeChanged;
            _Holder.Controls.Add(this);
            this.Enabled = true;
            this.Visible = true;
            this.Show();
            this.BringToFront();
        }

        public void HideSplash()
        {
            if (_Holder == null)
                return;

            foreach (Control c in _Holder.Controls)
            {
                c.Enabled = true;
            }
            _Holder.SizeChanged -= Holder_SizeChanged;
            _Holder.Controls.Remove(this);
            this.Visible = false;
        }

        private void Holder_SizeChanged(object sender, EventArgs e)
        {
            // Centres using integer division. Example: a host 600 wide with the 435-wide overlay
            // gives Left = (600 - 435) / 2 = 82.
            this.Left = (_Holder.Width - this.Width) / 2;
            this.Top = (_Holder.Height - this.Height) / 2;
        }
    }
}
