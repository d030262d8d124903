namespace IPSettingTool
{
    partial class IPSetting
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.printerList = new System.Windows.Forms.ListView();
            this.macLabel = new System.Windows.Forms.Label();
            this.MacTextBox1 = new System.Windows.Forms.TextBox();
            this.MacTextBox2 = new System.Windows.Forms.TextBox();
            this.MacTextBox3 = new System.Windows.Forms.TextBox();
            this.MacTextBox6 = new System.Windows.Forms.TextBox();
            this.MacTextBox5 = new System.Windows.Forms.TextBox();
            this.MacTextBox4 = new System.Windows.Forms.TextBox();
            this.ipLabel = new System.Windows.Forms.Label();
            this.IPEdit = new System.Windows.Forms.TextBox();
            this.markEdit = new System.Windows.Forms.TextBox();
            this.markLabel = new System.Windows.Forms.Label();
            this.gateEdit = new System.Windows.Forms.TextBox();
            this.GateLabel = new System.Windows.Forms.Label();
            this.portEdit = new System.Windows.Forms.TextBox();
            this.portLabel = new System.Windows.Forms.Label();
            this.DHCPCheckBox = new System.Windows.Forms.CheckBox();
            this.SearchBtn = new System.Windows.Forms.Button();
            this.UpdateBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // printerList
            // 
            this.printerList.Location = new System.Drawing.Point(12, 35);
            this.printerList.Name = "printerList";
            this.printerList.Size = new System.Drawing.Size(248, 252);
            this.printerList.TabIndex = 0;
            this.printerList.UseCompatibleStateImageBehavior = false;
            this.printerList.SelectedIndexChanged += new System.EventHandler(this.printerList_SelectedIndexChanged);
            // 
            // macLabel
            // 
            this.macLabel.AutoSize = true;
            this.macLabel.Location = new System.Drawing.Point(266, 35);
            this.macLabel.Name = "macLabel";
            this.macLabel.Size = new System.Drawing.Size(77, 12);
            this.macLabel.TabIndex = 1;
            this.macLabel.Text = "Mac Address:";
            // 
            // MacTextBox1
            // 
            this.MacTextBox1.Location = new System.Drawing.Point(349, 32);
            this.MacTextBox1.Name = "MacTextBox1";
            this.MacTextBox1.ReadOnly = true;
            this.MacTextBox1.Size = new System.Drawing.Size(38, 21);
            this.MacTextBox1.TabIndex = 2;
            // 
            // MacTextBox2
            // 
            this.MacTextBox2.Location = new System.Drawing.Point(393, 32);
            this.MacTextBox2.Name = "MacTextBox2";
            this.MacTextBox2.ReadOnly = true;
            this.MacTextBox2.Size = new System.Drawing.Size(38, 21);
            this.MacTextBox2.TabIndex = 3;
            // 
            // MacTextBox3
            // 
            this.MacTextBox3.Location = new System.Drawing.Point(437, 32);
            this.MacTextBox3.Name = "MacTextBox3";
            this.MacTextBox3.ReadOnly = true;
            this.MacTextBox3.Size = new System.Drawing.Size(38, 21);
            this.MacTextBox3.TabIndex = 4;
            // 
            // MacTextBox6
            // 
            this.MacTextBox6.Location = new System.Drawing.Point(573, 32);
            this.MacTextBox6.Name = "MacTextBox6";
            this.MacTextBox6.ReadOnly = true;
            this.MacTextBox6.Size = new System.Drawing.Size(38, 21);
            this.MacTextBox6.TabIndex = 7;
            // 
            // MacTextBox5
            // 
            this.MacTextBox5.Location = new System.Drawing.Point(529, 32);
            this.MacTextBox5.Name = "MacTextBox5";
            this.MacTextBox5.ReadOnly = true;
            this.MacTextBox5.Size = new System.Drawing.Size(38, 21);
            this.MacTextBox5.TabIndex = 6;
            // 
            // MacTextBox4
            // 
            this.MacTextBox4.Location = new System.Drawing.Point(485, 32);
            this.MacTextBox4.Name = "MacTextBox4";
            this.MacTextBox4.ReadOnly = true;
            this.MacTextBox4.Size = new System.Drawing.Size(38, 21);
            this.MacTextBox4.TabIndex = 5;
            // 
            // ipLabel
            // 
            this.ipLabel.AutoSize = true;
            this.ipLabel.Location = new System.Drawing.Point(320, 80);
            this.ipLabel.Name = "ipLabel";
            this.ipLabel.Size = new System.Drawing.Size(23, 12);
            this.ipLabel.TabIndex = 8;
            this.ipLabel.Text = "IP:";
            // 
            // IPEdit
            // 
            this.IPEdit.Location = new System.Drawing.Point(349, 77);
            this.IPEdit.Name = "IPEdit";
            this.IPEdit.Size = new System.Drawing.Size(174, 21);
            this.IPEdit.TabIndex = 9;
            this.IPEdit.Validating += new System.ComponentModel.CancelEventHandler(this.IPEdit_Validating);
            // 
            // markEdit
            // 
            this.markEdit.Location = new System.Drawing.Point(349, 110);
            this.markEdit.Name = "markEdit";
            this.markEdit.Size = new System.Drawing.Size(174, 21);
            this.markEdit.TabIndex = 11;
            this.markEdit.Validating += new System.ComponentModel.CancelEventHandler(this.markEdit_Validating);
            // 
            // markLabel
            // 
            this.markLabel.AutoSize = true;
            this.markLabel.Location = new System.Drawing.Point(308, 113);
            this.markLabel.Name = "markLabel";
            this.markLabel.Size = new System.Drawing.Size(35, 12);
            this.markLabel.TabIndex = 10;
            this.markLabel.Text = "Mark:";
            // 
            // gateEdit
            // 
            this.gateEdit.Location = new System.Drawing.Point(349, 142);
            this.gateEdit.Name = "gateEdit";
            this.gateEdit.Size = new System.Drawing.Size(174, 21);
            this.gateEdit.TabIndex = 13;
            this.gateEdit.Validating += new System.ComponentModel.CancelEventHandler(this.gateEdit_Validating);
            // 
            // GateLabel
            // 
            this.GateLabel.AutoSize = true;
            this.GateLabel.Location = new System.Drawing.Point(308, 145);
            this.GateLabel.Name = "GateLabel";
            this.GateLabel.Size = new System.Drawing.Size(35, 12);
            this.GateLabel.TabIndex = 12;
            this.GateLabel.Text = "Gate:";
            // 
            // portEdit
            // 
            this.portEdit.Location = new System.Drawing.Point(349, 175);
            this.portEdit.Name = "portEdit";
            this.portEdit.ReadOnly = true;
            this.portEdit.Size = new System.Drawing.Size(62, 21);
            this.portEdit.TabIndex = 15;
            // 
            // portLabel
            // 
            this.portLabel.AutoSize = true;
            this.portLabel.Location = new System.Drawing.Point(308, 178);
            this.portLabel.Name = "portLabel";
            this.portLabel.Size = new System.Drawing.Size(35, 12);
            this.portLabel.TabIndex = 14;
            this.portLabel.Text = "Port:";
            // 
            // DHCPCheckBox
            // 
            this.DHCPCheckBox.AutoSize = true;
            this.DHCPCheckBox.Enabled = false;
            this.DHCPCheckBox.Location = new System.Drawing.Point(310, 216);
            this.DHCPCheckBox.Name = "DHCPCheckBox";
            this.DHCPCheckBox.Size = new System.Drawing.Size(48, 16);
            this.DHCPCheckBox.TabIndex = 16;
            this.DHCPCheckBox.Text = "DHCP";
            this.DHCPCheckBox.UseVisualStyleBackColor = true;
            // 
            // SearchBtn
            // 
            this.SearchBtn.Location = new System.Drawing.Point(12, 313);
            this.SearchBtn.Name = "SearchBtn";
            this.SearchBtn.Size = new System.Drawing.Size(75, 23);
            this.SearchBtn.TabIndex = 17;
            this.SearchBtn.Text = "Search";
            this.SearchBtn.UseVisualStyleBackColor = true;
            this.SearchBtn.Click += new System.EventHandler(this.SearchBtn_Click);
            // 
            // UpdateBtn
            // 
            this.UpdateBtn.Location = new System.Drawing.Point(447, 263);
            this.UpdateBtn.Name = "UpdateBtn";
            this.UpdateBtn.Size = new System.Drawing.Size(75, 23);
            this.UpdateBtn.TabIndex = 18;
            this.UpdateBtn.Text = "Update";
            this.UpdateBtn.UseVisualStyleBackColor = true;
            this.UpdateBtn.Click += new System.EventHandler(this.UpdateBtn_Click);
            // 
            // IPSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(616, 381);
            this.Controls.Add(this.UpdateBtn);
            this.Controls.Add(this.SearchBtn);
            this.Controls.Add(this.DHCPCheckBox);
            this.Controls.Add(this.portEdit);
            this.Controls.Add(this.portLabel);
            this.Controls.Add(this.gateEdit);
            this.Controls.Add(this.GateLabel);
            this.Controls.Add(this.markEdit);
            this.Controls.Add(this.markLabel);
            this.Controls.Add(this.IPEdit);
            this.Controls.Add(this.ipLabel);
            this.Controls.Add(this.MacTextBox6);
            this.Controls.Add(this.MacTextBox5);
            this.Controls.Add(this.MacTextBox4);
            this.Controls.Add(this.MacTextBox3);
            this.Controls.Add(this.MacTextBox2);
            this.Controls.Add(this.MacTextBox1);
            this.Controls.Add(this.macLabel);
            this.Controls.Add(this.printerList);
            this.Name = "IPSetting";
            this.Text = "IP Settting tool";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListView printerList;
        private System.Windows.Forms.Label macLabel;
        private System.Windows.Forms.TextBox MacTextBox1;
        private System.Windows.Forms.TextBox MacTextBox2;
        private System.Windows.Forms.TextBox MacTextBox3;
        private System.Windows.Forms.TextBox MacTextBox6;
        private System.Windows.Forms.TextBox MacTextBox5;
        private System.Windows.Forms.TextBox MacTextBox4;
        private System.Windows.Forms.Label ipLabel;
        private System.Windows.Forms.TextBox IPEdit;
        private System.Windows.Forms.TextBox markEdit;
        private System.Windows.Forms.Label markLabel;
        private System.Windows.Forms.TextBox gateEdit;
        private System.Windows.Forms.Label GateLabel;
        private System.Windows.Forms.TextBox portEdit;
        private System.Windows.Forms.Label portLabel;
        private System.Windows.Forms.CheckBox DHCPCheckBox;
        private System.Windows.Forms.Button SearchBtn;
        private System.Windows.Forms.Button UpdateBtn;
    }
}
