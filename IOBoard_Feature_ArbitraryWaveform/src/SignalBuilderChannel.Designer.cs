namespace IOBoard_Feature_ArbitraryWaveform
{
    partial class SignalBuilderChannel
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SignalBuilderChannel));
            this.contextMenuStrip_checkedList = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteSignalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button_clear = new System.Windows.Forms.Button();
            this.smartCheckedListBox1 = new Xceed.SmartUI.Controls.CheckedListBox.SmartCheckedListBox(this.components);
            this.label_greyout = new System.Windows.Forms.Label();
            this.contextMenuStrip_checkedList.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.smartCheckedListBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStrip_checkedList
            // 
            this.contextMenuStrip_checkedList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteSignalToolStripMenuItem});
            this.contextMenuStrip_checkedList.Name = "contextMenuStrip_checkedList";
            this.contextMenuStrip_checkedList.Size = new System.Drawing.Size(148, 26);
            // 
            // deleteSignalToolStripMenuItem
            // 
            this.deleteSignalToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("deleteSignalToolStripMenuItem.Image")));
            this.deleteSignalToolStripMenuItem.Name = "deleteSignalToolStripMenuItem";
            this.deleteSignalToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
            this.deleteSignalToolStripMenuItem.Text = "Delete Signal";
            this.deleteSignalToolStripMenuItem.Click += new System.EventHandler(this.deleteSignalToolStripMenuItem_Click);
            // 
            // button_clear
            // 
            this.button_clear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_clear.Location = new System.Drawing.Point(592, 3);
            this.button_clear.Name = "button_clear";
            this.button_clear.Size = new System.Drawing.Size(75, 23);
            this.button_clear.TabIndex = 1;
            this.button_clear.Text = "Clear";
            this.button_clear.UseVisualStyleBackColor = true;
            this.button_clear.Click += new System.EventHandler(this.button_clear_Click);
            // 
            // smartCheckedListBox1
            // 
            this.smartCheckedListBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.smartCheckedListBox1.Location = new System.Drawing.Point(3, 3);
            this.smartCheckedListBox1.Name = "smartCheckedListBox1";
            this.smartCheckedListBox1.Size = new System.Drawing.Size(583, 95);
            this.smartCheckedListBox1.TabIndex = 1;
            this.smartCheckedListBox1.MouseLeave += new System.EventHandler(this.smartCheckedListBox1_MouseLeave);
            this.smartCheckedListBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.smartCheckedListBox1_MouseMove);
            this.smartCheckedListBox1.Leave += new System.EventHandler(this.smartCheckedListBox1_Leave);
            // 
            // label_greyout
            // 
            this.label_greyout.Location = new System.Drawing.Point(127, 35);
            this.label_greyout.Name = "label_greyout";
            this.label_greyout.Size = new System.Drawing.Size(110, 43);
            this.label_greyout.TabIndex = 3;
            this.label_greyout.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_greyout.Visible = false;
            this.label_greyout.Click += new System.EventHandler(this.label_greyout_Click);
            this.label_greyout.Paint += new System.Windows.Forms.PaintEventHandler(this.label_greyout_Paint);
            // 
            // SignalBuilderChannel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label_greyout);
            this.Controls.Add(this.button_clear);
            this.Controls.Add(this.smartCheckedListBox1);
            this.Name = "SignalBuilderChannel";
            this.Size = new System.Drawing.Size(670, 101);
            this.Load += new System.EventHandler(this.SignalBuilderChannel_Load);
            this.Leave += new System.EventHandler(this.SignalBuilderChannel_Leave);
            this.Resize += new System.EventHandler(this.SignalBuilderChannel_Resize);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.SignalBuilderChannel_Paint);
            this.contextMenuStrip_checkedList.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.smartCheckedListBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button button_clear;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_checkedList;
        private System.Windows.Forms.ToolStripMenuItem deleteSignalToolStripMenuItem;
        private Xceed.SmartUI.Controls.CheckedListBox.SmartCheckedListBox smartCheckedListBox1;
        private System.Windows.Forms.Label label_greyout;
    }
}
