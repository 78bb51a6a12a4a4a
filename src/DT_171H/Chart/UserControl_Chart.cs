/*
 * Hosts one ZedGraph chart docked to fill the panel, so the owning window draws its curves through
 * zedGraphControl_chart; isChecked is only stored here.
 */
using System.Windows.Forms;

using ZedGraph;

namespace DT_171H.Chart
{
    /// <summary>
    /// The chart panel of the Datalogger window: one ZedGraphControl that fills it.
    /// </summary>
    public class UserControl_Chart : UserControl
    {
        public ZedGraphControl zedGraphControl_chart;

        public bool isChecked { get; set; }

        public UserControl_Chart()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.zedGraphControl_chart = new ZedGraph.ZedGraphControl();
            this.SuspendLayout();
            // 
            // zedGraphControl_chart
            // 
            this.zedGraphControl_chart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zedGraphControl_chart.Location = new System.Drawing.Point(0, 0);
            this.zedGraphControl_chart.Name = "zedGraphControl_chart";
            this.zedGraphControl_chart.Size = new System.Drawing.Size(638, 572);
            this.zedGraphControl_chart.TabIndex = 0;
            // 
            // UserControl_Chart
            // 
            this.Controls.Add(this.zedGraphControl_chart);
            this.Name = "UserControl_Chart";
            this.Size = new System.Drawing.Size(638, 572);
            this.ResumeLayout(false);
        }
    }
}
