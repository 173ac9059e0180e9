namespace BelriRio.WMS2Quo {
    partial class MainForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.txtQuoPosition = new System.Windows.Forms.TextBox();
            this.clbLayers = new System.Windows.Forms.CheckedListBox();
            this.pgSettings = new System.Windows.Forms.PropertyGrid();
            this.btnGetMap = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtQuoPosition
            // 
            this.txtQuoPosition.Location = new System.Drawing.Point(12, 12);
            this.txtQuoPosition.Name = "txtQuoPosition";
            this.txtQuoPosition.Size = new System.Drawing.Size(260, 20);
            this.txtQuoPosition.TabIndex = 0;
            // 
            // clbLayers
            // 
            this.clbLayers.CheckOnClick = true;
            this.clbLayers.Location = new System.Drawing.Point(12, 40);
            this.clbLayers.Name = "clbLayers";
            this.clbLayers.Size = new System.Drawing.Size(260, 94);
            this.clbLayers.TabIndex = 1;
            // 
            // pgSettings
            // 
            this.pgSettings.Location = new System.Drawing.Point(284, 12);
            this.pgSettings.Name = "pgSettings";
            this.pgSettings.Size = new System.Drawing.Size(400, 300);
            this.pgSettings.TabIndex = 4;
            // 
            // btnGetMap
            // 
            this.btnGetMap.Location = new System.Drawing.Point(12, 142);
            this.btnGetMap.Name = "btnGetMap";
            this.btnGetMap.Size = new System.Drawing.Size(100, 23);
            this.btnGetMap.TabIndex = 2;
            this.btnGetMap.Text = "Get map";
            this.btnGetMap.Click += new System.EventHandler(this.btnGetMap_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(12, 324);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(672, 40);
            this.lblStatus.TabIndex = 3;
            // 
            // MainForm
            // 
            this.ClientSize = new System.Drawing.Size(696, 372);
            this.Controls.Add(this.txtQuoPosition);
            this.Controls.Add(this.clbLayers);
            this.Controls.Add(this.btnGetMap);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.pgSettings);
            this.Name = "MainForm";
            this.Text = "WMS2Quo";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox txtQuoPosition;
        private System.Windows.Forms.CheckedListBox clbLayers;
        private System.Windows.Forms.PropertyGrid pgSettings;
        private System.Windows.Forms.Button btnGetMap;
        private System.Windows.Forms.Label lblStatus;
    }
}
