namespace LANVEVEL
{
    partial class MainForm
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
            this.groupSource = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SourceTypeEdit = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SourceServerEdit = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SourcePortEdit = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.SourceUserEdit = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.SourcePasswordEdit = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.SourceDataBaseEdit = new System.Windows.Forms.TextBox();
            this.BtnSourceConnect = new System.Windows.Forms.Button();
            this.groupDest = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.DestTypeEdit = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.DestServerEdit = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.DestPortEdit = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.DestUserEdit = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.DestPasswordEdit = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.DestDataBaseEdit = new System.Windows.Forms.TextBox();
            this.BtnDestConnect = new System.Windows.Forms.Button();
            this.label13 = new System.Windows.Forms.Label();
            this.TableListBox = new LANVEVEL.SMTListBox();
            this.BtnCheck = new System.Windows.Forms.Button();
            this.CheckResultEdit = new System.Windows.Forms.TextBox();
            this.groupSource.SuspendLayout();
            this.groupDest.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupSource
            // 
            this.groupSource.Controls.Add(this.BtnSourceConnect);
            this.groupSource.Controls.Add(this.SourceDataBaseEdit);
            this.groupSource.Controls.Add(this.label6);
            this.groupSource.Controls.Add(this.SourcePasswordEdit);
            this.groupSource.Controls.Add(this.label5);
            this.groupSource.Controls.Add(this.SourceUserEdit);
            this.groupSource.Controls.Add(this.label4);
            this.groupSource.Controls.Add(this.SourcePortEdit);
            this.groupSource.Controls.Add(this.label3);
            this.groupSource.Controls.Add(this.SourceServerEdit);
            this.groupSource.Controls.Add(this.label2);
            this.groupSource.Controls.Add(this.SourceTypeEdit);
            this.groupSource.Controls.Add(this.label1);
            this.groupSource.Location = new System.Drawing.Point(12, 12);
            this.groupSource.Name = "groupSource";
            this.groupSource.Size = new System.Drawing.Size(360, 232);
            this.groupSource.TabIndex = 0;
            this.groupSource.TabStop = false;
            this.groupSource.Text = "源数据库";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "数据库类型";
            // 
            // SourceTypeEdit
            // 
            this.SourceTypeEdit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SourceTypeEdit.FormattingEnabled = true;
            this.SourceTypeEdit.Location = new System.Drawing.Point(100, 27);
            this.SourceTypeEdit.Name = "SourceTypeEdit";
            this.SourceTypeEdit.Size = new System.Drawing.Size(240, 21);
            this.SourceTypeEdit.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "服务器";
            // 
            // SourceServerEdit
            // 
            this.SourceServerEdit.Location = new System.Drawing.Point(100, 55);
            this.SourceServerEdit.Name = "SourceServerEdit";
            this.SourceServerEdit.Size = new System.Drawing.Size(240, 21);
            this.SourceServerEdit.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 87);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "端口";
            // 
            // SourcePortEdit
            // 
            this.SourcePortEdit.Location = new System.Drawing.Point(100, 83);
            this.SourcePortEdit.Name = "SourcePortEdit";
            this.SourcePortEdit.Size = new System.Drawing.Size(240, 21);
            this.SourcePortEdit.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 115);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "用户名";
            // 
            // SourceUserEdit
            // 
            this.SourceUserEdit.Location = new System.Drawing.Point(100, 111);
            this.SourceUserEdit.Name = "SourceUserEdit";
            this.SourceUserEdit.Size = new System.Drawing.Size(240, 21);
            this.SourceUserEdit.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 143);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 8;
            this.label5.Text = "密码";
            // 
            // SourcePasswordEdit
            // 
            this.SourcePasswordEdit.PasswordChar = '*';
            this.SourcePasswordEdit.Location = new System.Drawing.Point(100, 139);
            this.SourcePasswordEdit.Name = "SourcePasswordEdit";
            this.SourcePasswordEdit.Size = new System.Drawing.Size(240, 21);
            this.SourcePasswordEdit.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(14, 171);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 10;
            this.label6.Text = "数据库/文件";
            // 
            // SourceDataBaseEdit
            // 
            this.SourceDataBaseEdit.Location = new System.Drawing.Point(100, 167);
            this.SourceDataBaseEdit.Name = "SourceDataBaseEdit";
            this.SourceDataBaseEdit.Size = new System.Drawing.Size(240, 21);
            this.SourceDataBaseEdit.TabIndex = 11;
            // 
            // BtnSourceConnect
            // 
            this.BtnSourceConnect.Location = new System.Drawing.Point(265, 196);
            this.BtnSourceConnect.Name = "BtnSourceConnect";
            this.BtnSourceConnect.Size = new System.Drawing.Size(75, 23);
            this.BtnSourceConnect.TabIndex = 12;
            this.BtnSourceConnect.Text = "连接(&S)";
            this.BtnSourceConnect.UseVisualStyleBackColor = true;
            this.BtnSourceConnect.Click += new System.EventHandler(this.BtnSourceConnect_Click);
            // 
            // groupDest
            // 
            this.groupDest.Controls.Add(this.BtnDestConnect);
            this.groupDest.Controls.Add(this.DestDataBaseEdit);
            this.groupDest.Controls.Add(this.label12);
            this.groupDest.Controls.Add(this.DestPasswordEdit);
            this.groupDest.Controls.Add(this.label11);
            this.groupDest.Controls.Add(this.DestUserEdit);
            this.groupDest.Controls.Add(this.label10);
            this.groupDest.Controls.Add(this.DestPortEdit);
            this.groupDest.Controls.Add(this.label9);
            this.groupDest.Controls.Add(this.DestServerEdit);
            this.groupDest.Controls.Add(this.label8);
            this.groupDest.Controls.Add(this.DestTypeEdit);
            this.groupDest.Controls.Add(this.label7);
            this.groupDest.Location = new System.Drawing.Point(384, 12);
            this.groupDest.Name = "groupDest";
            this.groupDest.Size = new System.Drawing.Size(360, 232);
            this.groupDest.TabIndex = 1;
            this.groupDest.TabStop = false;
            this.groupDest.Text = "目标数据库";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(14, 31);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "数据库类型";
            // 
            // DestTypeEdit
            // 
            this.DestTypeEdit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DestTypeEdit.FormattingEnabled = true;
            this.DestTypeEdit.Location = new System.Drawing.Point(100, 27);
            this.DestTypeEdit.Name = "DestTypeEdit";
            this.DestTypeEdit.Size = new System.Drawing.Size(240, 21);
            this.DestTypeEdit.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(14, 59);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 2;
            this.label8.Text = "服务器";
            // 
            // DestServerEdit
            // 
            this.DestServerEdit.Location = new System.Drawing.Point(100, 55);
            this.DestServerEdit.Name = "DestServerEdit";
            this.DestServerEdit.Size = new System.Drawing.Size(240, 21);
            this.DestServerEdit.TabIndex = 3;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(14, 87);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 12);
            this.label9.TabIndex = 4;
            this.label9.Text = "端口";
            // 
            // DestPortEdit
            // 
            this.DestPortEdit.Location = new System.Drawing.Point(100, 83);
            this.DestPortEdit.Name = "DestPortEdit";
            this.DestPortEdit.Size = new System.Drawing.Size(240, 21);
            this.DestPortEdit.TabIndex = 5;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(14, 115);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 12);
            this.label10.TabIndex = 6;
            this.label10.Text = "用户名";
            // 
            // DestUserEdit
            // 
            this.DestUserEdit.Location = new System.Drawing.Point(100, 111);
            this.DestUserEdit.Name = "DestUserEdit";
            this.DestUserEdit.Size = new System.Drawing.Size(240, 21);
            this.DestUserEdit.TabIndex = 7;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(14, 143);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(77, 12);
            this.label11.TabIndex = 8;
            this.label11.Text = "密码";
            // 
            // DestPasswordEdit
            // 
            this.DestPasswordEdit.PasswordChar = '*';
            this.DestPasswordEdit.Location = new System.Drawing.Point(100, 139);
            this.DestPasswordEdit.Name = "DestPasswordEdit";
            this.DestPasswordEdit.Size = new System.Drawing.Size(240, 21);
            this.DestPasswordEdit.TabIndex = 9;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(14, 171);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(77, 12);
            this.label12.TabIndex = 10;
            this.label12.Text = "数据库/文件";
            // 
            // DestDataBaseEdit
            // 
            this.DestDataBaseEdit.Location = new System.Drawing.Point(100, 167);
            this.DestDataBaseEdit.Name = "DestDataBaseEdit";
            this.DestDataBaseEdit.Size = new System.Drawing.Size(240, 21);
            this.DestDataBaseEdit.TabIndex = 11;
            // 
            // BtnDestConnect
            // 
            this.BtnDestConnect.Location = new System.Drawing.Point(265, 196);
            this.BtnDestConnect.Name = "BtnDestConnect";
            this.BtnDestConnect.Size = new System.Drawing.Size(75, 23);
            this.BtnDestConnect.TabIndex = 12;
            this.BtnDestConnect.Text = "连接(&D)";
            this.BtnDestConnect.UseVisualStyleBackColor = true;
            this.BtnDestConnect.Click += new System.EventHandler(this.BtnDestConnect_Click);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(12, 256);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(281, 12);
            this.label13.TabIndex = 2;
            this.label13.Text = "数据表（单击复选框选择，双击设置过滤与字段对应）";
            // 
            // TableListBox
            // 
            this.TableListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.TableListBox.Location = new System.Drawing.Point(12, 274);
            this.TableListBox.Name = "TableListBox";
            this.TableListBox.Size = new System.Drawing.Size(360, 302);
            this.TableListBox.TabIndex = 3;
            this.TableListBox.DoubleClick += new System.EventHandler(this.TableListBox_DoubleClick);
            this.TableListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TableListBox_MouseDown);
            // 
            // BtnCheck
            // 
            this.BtnCheck.Enabled = false;
            this.BtnCheck.Location = new System.Drawing.Point(384, 251);
            this.BtnCheck.Name = "BtnCheck";
            this.BtnCheck.Size = new System.Drawing.Size(75, 23);
            this.BtnCheck.TabIndex = 4;
            this.BtnCheck.Text = "检查(&K)";
            this.BtnCheck.UseVisualStyleBackColor = true;
            this.BtnCheck.Click += new System.EventHandler(this.BtnCheck_Click);
            // 
            // CheckResultEdit
            // 
            this.CheckResultEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CheckResultEdit.Location = new System.Drawing.Point(384, 280);
            this.CheckResultEdit.Multiline = true;
            this.CheckResultEdit.Name = "CheckResultEdit";
            this.CheckResultEdit.ReadOnly = true;
            this.CheckResultEdit.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.CheckResultEdit.Size = new System.Drawing.Size(360, 296);
            this.CheckResultEdit.TabIndex = 5;
            this.CheckResultEdit.WordWrap = false;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 588);
            this.Controls.Add(this.CheckResultEdit);
            this.Controls.Add(this.BtnCheck);
            this.Controls.Add(this.TableListBox);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.groupDest);
            this.Controls.Add(this.groupSource);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LANVEVEL";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.groupSource.ResumeLayout(false);
            this.groupSource.PerformLayout();
            this.groupDest.ResumeLayout(false);
            this.groupDest.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox groupSource;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox SourceTypeEdit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox SourceServerEdit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox SourcePortEdit;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox SourceUserEdit;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox SourcePasswordEdit;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox SourceDataBaseEdit;
        private System.Windows.Forms.Button BtnSourceConnect;
        private System.Windows.Forms.GroupBox groupDest;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox DestTypeEdit;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox DestServerEdit;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox DestPortEdit;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox DestUserEdit;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox DestPasswordEdit;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox DestDataBaseEdit;
        private System.Windows.Forms.Button BtnDestConnect;
        private System.Windows.Forms.Label label13;
        private LANVEVEL.SMTListBox TableListBox;
        private System.Windows.Forms.Button BtnCheck;
        private System.Windows.Forms.TextBox CheckResultEdit;
    }
}
