namespace HomeTrading.TechnicalAnalysis
{
  partial class TechnicalAnalysis
  {
    private void InitializeComponent()
    {
      this.toolStrip = new System.Windows.Forms.ToolStrip();
      this.symbolTextBox = new System.Windows.Forms.ToolStripTextBox();
      this.dailyButton = new System.Windows.Forms.ToolStripButton();
      this.intradayButton = new System.Windows.Forms.ToolStripButton();
      this.closeButton = new System.Windows.Forms.ToolStripButton();
      this.chart = new AxSTOCKCHARTXLib.AxStockChartX();
      this.toolStrip.SuspendLayout();
      this.SuspendLayout();
      // 
      // toolStrip
      // 
      this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.symbolTextBox,
            this.dailyButton,
            this.intradayButton,
            this.closeButton});
      this.toolStrip.Name = "toolStrip";
      // 
      // symbolTextBox
      // 
      this.symbolTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
      this.symbolTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
      this.symbolTextBox.Name = "symbolTextBox";
      this.symbolTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.symbolTextBox_KeyDown);
      // 
      // dailyButton
      // 
      this.dailyButton.Name = "dailyButton";
      this.dailyButton.Text = Properties.Resources.DailyChart;
      this.dailyButton.Click += new System.EventHandler(this.dailyButton_Click);
      // 
      // intradayButton
      // 
      this.intradayButton.Name = "intradayButton";
      this.intradayButton.Text = "Biểu đồ trong ngày";
      this.intradayButton.Click += new System.EventHandler(this.intradayButton_Click);
      // 
      // closeButton
      // 
      this.closeButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.closeButton.Name = "closeButton";
      this.closeButton.Text = "Đóng";
      this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
      // 
      // chart
      // 
      this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
      this.chart.Name = "chart";
      // 
      // TechnicalAnalysis
      // 
      this.Controls.Add(this.chart);
      this.Controls.Add(this.toolStrip);
      this.Name = "TechnicalAnalysis";
      this.Size = new System.Drawing.Size(800, 500);
      this.toolStrip.ResumeLayout(false);
      this.toolStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.ToolStrip toolStrip;
    private System.Windows.Forms.ToolStripTextBox symbolTextBox;
    private System.Windows.Forms.ToolStripButton dailyButton;
    private System.Windows.Forms.ToolStripButton intradayButton;
    private System.Windows.Forms.ToolStripButton closeButton;
    private AxSTOCKCHARTXLib.AxStockChartX chart;
  }
}
