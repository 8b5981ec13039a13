namespace Zallavo
{
    partial class FrmBSQStreet
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            this.chartStatis = new System.Windows.Forms.DataVisualization.Charting.Chart();
            ((System.ComponentModel.ISupportInitialize)(this.chartStatis)).BeginInit();
            this.SuspendLayout();
            // 
            // chartStatis
            // 
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.BackColor = System.Drawing.Color.FromArgb(192, 219, 255);
            chartArea1.BackGradientStyle = System.Windows.Forms.DataVisualization.Charting.GradientStyle.TopBottom;
            chartArea1.Name = "ChartArea1";
            this.chartStatis.ChartAreas.Add(chartArea1);
            this.chartStatis.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chartStatis.Location = new System.Drawing.Point(0, 0);
            this.chartStatis.Name = "chartStatis";
            this.chartStatis.Size = new System.Drawing.Size(784, 462);
            this.chartStatis.TabIndex = 1;
            // 
            // FrmBSQStreet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 462);
            this.Controls.Add(this.chartStatis);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBSQStreet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "全区域标识器街道统计";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBSQStreet_FormClosing);
            this.Load += new System.EventHandler(this.FrmBSQStreet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chartStatis)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataVisualization.Charting.Chart chartStatis;
    }
}
