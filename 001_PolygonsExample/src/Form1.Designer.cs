namespace PolygonsExample
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.graphicsControl1 = new Fenrivia.Graphics3D.GraphicsControl();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.button11 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button9 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.button12 = new System.Windows.Forms.Button();
            this.button13 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.Button1 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.statusStrip1);
            this.splitContainer1.Panel1.Controls.Add(this.graphicsControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.checkBox3);
            this.splitContainer1.Panel2.Controls.Add(this.checkBox2);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox4);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox3);
            this.splitContainer1.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer1.Size = new System.Drawing.Size(1084, 861);
            this.splitContainer1.SplitterDistance = 835;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 839);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(835, 22);
            this.statusStrip1.TabIndex = 1;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // graphicsControl1
            // 
            this.graphicsControl1.Action = Fenrivia.Graphics3D.GraphicsControlAction.None;
            this.graphicsControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("graphicsControl1.BackgroundImage")));
            this.graphicsControl1.CanInteract = false;
            this.graphicsControl1.CanQueryWithMouseOver = false;
            this.graphicsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphicsControl1.DrawingAction = Fenrivia.Graphics3D.GraphicsControlDrawingAction.AntiAliasing1X;
            this.graphicsControl1.FineZoomActionKey = Fenrivia.Graphics3D.GraphicsControl.keyAndButton.None;
            this.graphicsControl1.Location = new System.Drawing.Point(0, 0);
            this.graphicsControl1.MarkPickedObject = true;
            this.graphicsControl1.Name = "graphicsControl1";
            this.graphicsControl1.PanActionKey = Fenrivia.Graphics3D.GraphicsControl.keyAndButton.MiddleButton;
            this.graphicsControl1.PickedIndicator = System.Drawing.Color.Red;
            this.graphicsControl1.QueryCoordActionKey = Fenrivia.Graphics3D.GraphicsControl.keyAndButton.None;
            this.graphicsControl1.QueryDirectionActionKey = Fenrivia.Graphics3D.GraphicsControl.keyAndButton.None;
            this.graphicsControl1.QueryDistanceActionKey = Fenrivia.Graphics3D.GraphicsControl.keyAndButton.None;
            this.graphicsControl1.QueryGeneralActionKey = Fenrivia.Graphics3D.GraphicsControl.keyAndButton.None;
            this.graphicsControl1.ReSelectByPickActionKey = Fenrivia.Graphics3D.GraphicsControl.keyAndButton.None;
            this.graphicsControl1.ReSelectByWindowActionKey = Fenrivia.Graphics3D.GraphicsControl.keyAndButton.None;
            this.graphicsControl1.ReSelectVisibleByPickActionKey = Fenrivia.Graphics3D.GraphicsControl.keyAndButton.None;
            this.graphicsControl1.ReSelectVisibleByWindowActionKey = Fenrivia.Graphics3D.GraphicsControl.keyAndButton.None;
            this.graphicsControl1.ResetRotationCenterActionKey = Fenrivia.Graphics3D.GraphicsControl.keyAndButton.None;
            this.graphicsControl1.RotateActionKey = Fenrivia.Graphics3D.GraphicsControl.keyAndButton.DefaultButton;
            this.graphicsControl1.RotateSuppressed = false;
            this.graphicsControl1.SelectByPickActionKey = Fenrivia.Graphics3D.GraphicsControl.keyAndButton.None;
            this.graphicsControl1.SelectByWindowActionKey = Fenrivia.Graphics3D.GraphicsControl.keyAndButton.None;
            this.graphicsControl1.SelectVisibleByPickActionKey = Fenrivia.Graphics3D.GraphicsControl.keyAndButton.None;
            this.graphicsControl1.SelectVisibleByWindowActionKey = Fenrivia.Graphics3D.GraphicsControl.keyAndButton.None;
            this.graphicsControl1.ShowToolTips = false;
            this.graphicsControl1.Size = new System.Drawing.Size(835, 861);
            this.graphicsControl1.TabIndex = 0;
            this.graphicsControl1.UseActionAccelerator = true;
            this.graphicsControl1.WindowZoomActionKey = Fenrivia.Graphics3D.GraphicsControl.keyAndButton.None;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoSize = true;
            this.checkBox3.Location = new System.Drawing.Point(24, 13);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(103, 17);
            this.checkBox3.TabIndex = 10;
            this.checkBox3.Text = "Show Silhouette";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckedChanged += new System.EventHandler(this.checkBox3_CheckedChanged);
            // 
            // checkBox2
            // 
            this.checkBox2.AutoSize = true;
            this.checkBox2.Location = new System.Drawing.Point(144, 13);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(88, 17);
            this.checkBox2.TabIndex = 9;
            this.checkBox2.Text = "Show Tooltip";
            this.checkBox2.UseVisualStyleBackColor = true;
            this.checkBox2.CheckedChanged += new System.EventHandler(this.checkBox2_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.button11);
            this.groupBox4.Controls.Add(this.button10);
            this.groupBox4.Controls.Add(this.button9);
            this.groupBox4.Controls.Add(this.button8);
            this.groupBox4.Controls.Add(this.button7);
            this.groupBox4.Controls.Add(this.button6);
            this.groupBox4.Controls.Add(this.button5);
            this.groupBox4.Controls.Add(this.button2);
            this.groupBox4.Location = new System.Drawing.Point(0, 202);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(255, 275);
            this.groupBox4.TabIndex = 8;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Interaction";
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(6, 178);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(240, 25);
            this.button11.TabIndex = 8;
            this.button11.Text = "Select Polygons By Closed Polyline";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new System.EventHandler(this.button11_Click);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(6, 145);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(240, 25);
            this.button10.TabIndex = 7;
            this.button10.Text = "Select Vertices By Closed Polyline";
            this.button10.UseVisualStyleBackColor = true;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(6, 208);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(240, 25);
            this.button9.TabIndex = 6;
            this.button9.Text = "Subdivide";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new System.EventHandler(this.button9_Click);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(6, 113);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(240, 25);
            this.button8.TabIndex = 5;
            this.button8.Text = "Move Vertex";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(6, 81);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(240, 25);
            this.button7.TabIndex = 4;
            this.button7.Text = "Move Object";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(6, 50);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(240, 25);
            this.button6.TabIndex = 3;
            this.button6.Text = "Copy Object";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(6, 18);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(240, 25);
            this.button5.TabIndex = 2;
            this.button5.Text = "Add Label";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(6, 239);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(240, 25);
            this.button2.TabIndex = 1;
            this.button2.Text = "Change Polygon Color";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.propertyGrid1);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox3.Location = new System.Drawing.Point(0, 483);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(248, 378);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Properties of target objects";
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.Location = new System.Drawing.Point(3, 16);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(242, 359);
            this.propertyGrid1.TabIndex = 2;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.button12);
            this.groupBox1.Controls.Add(this.button13);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.button3);
            this.groupBox1.Controls.Add(this.button4);
            this.groupBox1.Location = new System.Drawing.Point(0, 37);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(257, 163);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "3D Model";
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(136, 128);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(110, 25);
            this.button12.TabIndex = 8;
            this.button12.Text = "Copy Image";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new System.EventHandler(this.button12_Click);
            // 
            // button13
            // 
            this.button13.Location = new System.Drawing.Point(9, 128);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(110, 25);
            this.button13.TabIndex = 7;
            this.button13.Text = "Save Image";
            this.button13.UseVisualStyleBackColor = true;
            this.button13.Click += new System.EventHandler(this.button13_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBox1);
            this.groupBox2.Controls.Add(this.Button1);
            this.groupBox2.Location = new System.Drawing.Point(4, 13);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(248, 77);
            this.groupBox2.TabIndex = 6;
            this.groupBox2.TabStop = false;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Location = new System.Drawing.Point(22, 53);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(143, 17);
            this.checkBox1.TabIndex = 3;
            this.checkBox1.Text = "Delete Duplicated Points";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // Button1
            // 
            this.Button1.Location = new System.Drawing.Point(4, 16);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(240, 25);
            this.Button1.TabIndex = 0;
            this.Button1.Text = "Load Poly from DXF";
            this.Button1.UseVisualStyleBackColor = true;
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(9, 96);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(110, 25);
            this.button3.TabIndex = 4;
            this.button3.Text = "Save";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(136, 96);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(110, 25);
            this.button4.TabIndex = 5;
            this.button4.Text = "Restore";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1084, 861);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.Text = "Graphics3D.NET Demo: How to interact with polygons and triangular mesh (TriMesh)";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button Button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.CheckBox checkBox1;
        private Fenrivia.Graphics3D.GraphicsControl graphicsControl1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Button button13;
        private System.Windows.Forms.CheckBox checkBox3;
    }
}
