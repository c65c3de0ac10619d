/*
 * Hosts a TrackBar inside a tool strip and re-raises the bar's ValueChanged event from the host.
 * The handler is attached when the host subscribes to its control's events and detached when it
 * unsubscribes.
 */
using System;
using System.Windows.Forms;

namespace TalteLix.TalteLixGUI
{
    public class ToolStripTrackBar : ToolStripControlHost
    {
        public ToolStripTrackBar()
            : base(new TrackBar())
        {
        }

        public TrackBar TrackBarControl
        {
            get { return Control as TrackBar; }
        }

        protected override void OnSubscribeControlEvents(Control c)
        {
            base.OnSubscribeControlEvents(c);
            TrackBar trackBar = (TrackBar)c;
            // Attaching here ties the handler to the hosted control's lifetime in the strip.
            trackBar.ValueChanged += new EventHandler(OnValueChanged);
        }

        protected override void OnUnsubscribeControlEvents(Control c)
        {
            base.OnUnsubscribeControlEvents(c);
            TrackBar trackBar = (TrackBar)c;
            trackBar.ValueChanged -= new EventHandler(OnValueChanged);
        }

        private EventHandler valueChanged;
        public event EventHandler ValueChanged
        {
            add { valueChanged += value; }
            remove { valueChanged -= value; }
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            if (valueChanged != null)
            {
                // The host, not the TrackBar, is passed as the sender.
                valueChanged(this, e);
            }
        }

    }
}
