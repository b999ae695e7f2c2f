namespace LANVEVEL
{
    partial class SetFilterForm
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
            this.IsFilterCheck = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SQLEdit = new System.Windows.Forms.TextBox();
            this.BtnOK = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.BtnTest = new System.Windows.Forms.Button();
            this.BtnInsertMacro = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.pageFilter = new System.Windows.Forms.TabPage();
            this.BtnAddMacro = new System.Windows.Forms.Label();
            this.MacroListBox = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pageFieldMapper = new System.Windows.Forms.TabPage();
            this.TableNotExistsIcon = new System.Windows.Forms.PictureBox();
            this.FieldMapList = new System.Windows.Forms.ListBox();
            this.BtnUnSelectAll = new System.Windows.Forms.Label();
            this.BtnSelectAll = new System.Windows.Forms.Label();
            this.BtnIntervalSelAll = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.DestTableNameEdit = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.radioFieldMapping2 = new System.Windows.Forms.RadioButton();
            this.radioFieldMapping1 = new System.Windows.Forms.RadioButton();
            this.MacroMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1.SuspendLayout();
            this.pageFilter.SuspendLayout();
            this.pageFieldMapper.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TableNotExistsIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // IsFilterCheck
            // 
            this.IsFilterCheck.AutoSize = true;
            this.IsFilterCheck.Location = new System.Drawing.Point(22, 21);
            this.IsFilterCheck.Name = "IsFilterCheck";
            this.IsFilterCheck.Size = new System.Drawing.Size(156, 16);
            this.IsFilterCheck.TabIndex = 0;
            this.IsFilterCheck.Text = "应用数据过滤（企业版）";
            this.IsFilterCheck.UseVisualStyleBackColor = true;
            this.IsFilterCheck.CheckedChanged += new System.EventHandler(this.IsFilterCheck_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(197, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "过滤条件 SQL（请不要添加 WHERE）";
            // 
            // SQLEdit
            // 
            this.SQLEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SQLEdit.Enabled = false;
            this.SQLEdit.Location = new System.Drawing.Point(22, 69);
            this.SQLEdit.Multiline = true;
            this.SQLEdit.Name = "SQLEdit";
            this.SQLEdit.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.SQLEdit.Size = new System.Drawing.Size(609, 165);
            this.SQLEdit.TabIndex = 2;
            // 
            // BtnOK
            // 
            this.BtnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnOK.Location = new System.Drawing.Point(511, 600);
            this.BtnOK.Name = "BtnOK";
            this.BtnOK.Size = new System.Drawing.Size(75, 23);
            this.BtnOK.TabIndex = 1;
            this.BtnOK.Text = "确定(&O)";
            this.BtnOK.UseVisualStyleBackColor = true;
            this.BtnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(592, 600);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.TabIndex = 2;
            this.BtnCancel.Text = "取消(&C)";
            this.BtnCancel.UseVisualStyleBackColor = true;
            // 
            // BtnTest
            // 
            this.BtnTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnTest.Location = new System.Drawing.Point(556, 240);
            this.BtnTest.Name = "BtnTest";
            this.BtnTest.Size = new System.Drawing.Size(75, 23);
            this.BtnTest.TabIndex = 3;
            this.BtnTest.Text = "测试(&T)";
            this.BtnTest.UseVisualStyleBackColor = true;
            this.BtnTest.Click += new System.EventHandler(this.BtnTest_Click);
            // 
            // BtnInsertMacro
            // 
            this.BtnInsertMacro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnInsertMacro.AutoSize = true;
            this.BtnInsertMacro.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnInsertMacro.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline);
            this.BtnInsertMacro.ForeColor = System.Drawing.Color.DodgerBlue;
            this.BtnInsertMacro.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BtnInsertMacro.Location = new System.Drawing.Point(566, 49);
            this.BtnInsertMacro.Name = "BtnInsertMacro";
            this.BtnInsertMacro.Size = new System.Drawing.Size(65, 12);
            this.BtnInsertMacro.TabIndex = 1;
            this.BtnInsertMacro.Text = "插入宏变量";
            this.BtnInsertMacro.Click += new System.EventHandler(this.BtnInsertMacro_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.pageFilter);
            this.tabControl1.Controls.Add(this.pageFieldMapper);
            this.tabControl1.Location = new System.Drawing.Point(12, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(655, 582);
            this.tabControl1.TabIndex = 0;
            // 
            // pageFilter
            // 
            this.pageFilter.Controls.Add(this.BtnAddMacro);
            this.pageFilter.Controls.Add(this.MacroListBox);
            this.pageFilter.Controls.Add(this.label2);
            this.pageFilter.Controls.Add(this.label3);
            this.pageFilter.Controls.Add(this.SQLEdit);
            this.pageFilter.Controls.Add(this.BtnInsertMacro);
            this.pageFilter.Controls.Add(this.IsFilterCheck);
            this.pageFilter.Controls.Add(this.BtnTest);
            this.pageFilter.Controls.Add(this.label1);
            this.pageFilter.Location = new System.Drawing.Point(4, 22);
            this.pageFilter.Name = "pageFilter";
            this.pageFilter.Padding = new System.Windows.Forms.Padding(3);
            this.pageFilter.Size = new System.Drawing.Size(647, 556);
            this.pageFilter.TabIndex = 0;
            this.pageFilter.Text = "数据条件过滤";
            this.pageFilter.UseVisualStyleBackColor = true;
            // 
            // BtnAddMacro
            // 
            this.BtnAddMacro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnAddMacro.AutoSize = true;
            this.BtnAddMacro.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnAddMacro.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline);
            this.BtnAddMacro.ForeColor = System.Drawing.Color.DodgerBlue;
            this.BtnAddMacro.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BtnAddMacro.Location = new System.Drawing.Point(566, 295);
            this.BtnAddMacro.Name = "BtnAddMacro";
            this.BtnAddMacro.Size = new System.Drawing.Size(65, 12);
            this.BtnAddMacro.TabIndex = 4;
            this.BtnAddMacro.Text = "增加宏变量";
            this.BtnAddMacro.Click += new System.EventHandler(this.BtnAddMacro_Click);
            // 
            // MacroListBox
            // 
            this.MacroListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MacroListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.MacroListBox.Enabled = false;
            this.MacroListBox.FormattingEnabled = true;
            this.MacroListBox.ItemHeight = 20;
            this.MacroListBox.Location = new System.Drawing.Point(20, 316);
            this.MacroListBox.Name = "MacroListBox";
            this.MacroListBox.Size = new System.Drawing.Size(611, 220);
            this.MacroListBox.TabIndex = 5;
            this.MacroListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.MacroListBox_DrawItem);
            this.MacroListBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.MacroListBox_MouseDown);
            this.MacroListBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.MacroListBox_MouseMove);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 295);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "宏变量管理";
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(20, 274);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(611, 2);
            this.label3.TabIndex = 8;
            this.label3.Text = "label3";
            // 
            // pageFieldMapper
            // 
            this.pageFieldMapper.Controls.Add(this.TableNotExistsIcon);
            this.pageFieldMapper.Controls.Add(this.FieldMapList);
            this.pageFieldMapper.Controls.Add(this.BtnUnSelectAll);
            this.pageFieldMapper.Controls.Add(this.BtnSelectAll);
            this.pageFieldMapper.Controls.Add(this.BtnIntervalSelAll);
            this.pageFieldMapper.Controls.Add(this.label5);
            this.pageFieldMapper.Controls.Add(this.DestTableNameEdit);
            this.pageFieldMapper.Controls.Add(this.label4);
            this.pageFieldMapper.Controls.Add(this.radioFieldMapping2);
            this.pageFieldMapper.Controls.Add(this.radioFieldMapping1);
            this.pageFieldMapper.Location = new System.Drawing.Point(4, 22);
            this.pageFieldMapper.Name = "pageFieldMapper";
            this.pageFieldMapper.Padding = new System.Windows.Forms.Padding(3);
            this.pageFieldMapper.Size = new System.Drawing.Size(647, 556);
            this.pageFieldMapper.TabIndex = 1;
            this.pageFieldMapper.Text = "字段对应设置";
            this.pageFieldMapper.UseVisualStyleBackColor = true;
            // 
            // TableNotExistsIcon
            // 
            this.TableNotExistsIcon.Image = global::LANVEVEL.Properties.Resources.table_delete;
            this.TableNotExistsIcon.Location = new System.Drawing.Point(408, 80);
            this.TableNotExistsIcon.Name = "TableNotExistsIcon";
            this.TableNotExistsIcon.Size = new System.Drawing.Size(16, 16);
            this.TableNotExistsIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.TableNotExistsIcon.TabIndex = 19;
            this.TableNotExistsIcon.TabStop = false;
            this.toolTip1.SetToolTip(this.TableNotExistsIcon, "目标数据表名在目标数据库不存在，将会自动创建！");
            this.TableNotExistsIcon.Visible = false;
            // 
            // FieldMapList
            // 
            this.FieldMapList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FieldMapList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.FieldMapList.FormattingEnabled = true;
            this.FieldMapList.ItemHeight = 25;
            this.FieldMapList.Location = new System.Drawing.Point(44, 135);
            this.FieldMapList.Name = "FieldMapListBox";
            this.FieldMapList.Size = new System.Drawing.Size(580, 379);
            this.FieldMapList.TabIndex = 18;
            this.FieldMapList.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.FieldMapList_DrawItem);
            this.FieldMapList.DoubleClick += new System.EventHandler(this.FieldMapList_DoubleClick);
            this.FieldMapList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FieldMapList_KeyDown);
            this.FieldMapList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FieldMapList_MouseDown);
            this.FieldMapList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FieldMapList_MouseMove);
            // 
            // BtnUnSelectAll
            // 
            this.BtnUnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnUnSelectAll.AutoSize = true;
            this.BtnUnSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnUnSelectAll.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline);
            this.BtnUnSelectAll.ForeColor = System.Drawing.Color.DodgerBlue;
            this.BtnUnSelectAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BtnUnSelectAll.Location = new System.Drawing.Point(109, 525);
            this.BtnUnSelectAll.Name = "BtnUnSelectAll";
            this.BtnUnSelectAll.Size = new System.Drawing.Size(29, 12);
            this.BtnUnSelectAll.TabIndex = 17;
            this.BtnUnSelectAll.Text = "全消";
            this.BtnUnSelectAll.Click += new System.EventHandler(this.BtnUnSelectAll_Click);
            // 
            // BtnSelectAll
            // 
            this.BtnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnSelectAll.AutoSize = true;
            this.BtnSelectAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnSelectAll.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline);
            this.BtnSelectAll.ForeColor = System.Drawing.Color.DodgerBlue;
            this.BtnSelectAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BtnSelectAll.Location = new System.Drawing.Point(42, 525);
            this.BtnSelectAll.Name = "BtnSelectAll";
            this.BtnSelectAll.Size = new System.Drawing.Size(29, 12);
            this.BtnSelectAll.TabIndex = 15;
            this.BtnSelectAll.Text = "全选";
            this.BtnSelectAll.Click += new System.EventHandler(this.BtnSelectAll_Click);
            // 
            // BtnIntervalSelAll
            // 
            this.BtnIntervalSelAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnIntervalSelAll.AutoSize = true;
            this.BtnIntervalSelAll.Cursor = System.Windows.Forms.Cursors.Hand;
            this.BtnIntervalSelAll.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline);
            this.BtnIntervalSelAll.ForeColor = System.Drawing.Color.DodgerBlue;
            this.BtnIntervalSelAll.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BtnIntervalSelAll.Location = new System.Drawing.Point(75, 525);
            this.BtnIntervalSelAll.Name = "BtnIntervalSelAll";
            this.BtnIntervalSelAll.Size = new System.Drawing.Size(29, 12);
            this.BtnIntervalSelAll.TabIndex = 16;
            this.BtnIntervalSelAll.Text = "反选";
            this.BtnIntervalSelAll.Click += new System.EventHandler(this.BtnIntervalSelAll_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(42, 112);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(107, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "2. 选择导出字段：";
            // 
            // DestTableNameEdit
            // 
            this.DestTableNameEdit.Enabled = false;
            this.DestTableNameEdit.FormattingEnabled = true;
            this.DestTableNameEdit.Location = new System.Drawing.Point(143, 78);
            this.DestTableNameEdit.Name = "DestTableNameEdit";
            this.DestTableNameEdit.Size = new System.Drawing.Size(259, 20);
            this.DestTableNameEdit.TabIndex = 3;
            this.DestTableNameEdit.TextChanged += new System.EventHandler(this.DestTableNameEdit_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(42, 81);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(95, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "1. 目标数据表名";
            // 
            // radioFieldMapping2
            // 
            this.radioFieldMapping2.AutoSize = true;
            this.radioFieldMapping2.Location = new System.Drawing.Point(25, 47);
            this.radioFieldMapping2.Name = "radioFieldMapping2";
            this.radioFieldMapping2.Size = new System.Drawing.Size(155, 16);
            this.radioFieldMapping2.TabIndex = 1;
            this.radioFieldMapping2.Text = "使用字段对应（企业版）";
            this.radioFieldMapping2.UseVisualStyleBackColor = true;
            this.radioFieldMapping2.CheckedChanged += new System.EventHandler(this.RadioFieldMapping_CheckedChanged);
            // 
            // radioFieldMapping1
            // 
            this.radioFieldMapping1.AutoSize = true;
            this.radioFieldMapping1.Checked = true;
            this.radioFieldMapping1.Location = new System.Drawing.Point(25, 19);
            this.radioFieldMapping1.Name = "radioFieldMapping1";
            this.radioFieldMapping1.Size = new System.Drawing.Size(107, 16);
            this.radioFieldMapping1.TabIndex = 0;
            this.radioFieldMapping1.TabStop = true;
            this.radioFieldMapping1.Text = "不使用字段对应";
            this.radioFieldMapping1.UseVisualStyleBackColor = true;
            // 
            // MacroMenu
            // 
            this.MacroMenu.Name = "MacroMenu";
            this.MacroMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // SetFilterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(679, 635);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetFilterForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "数据表详细设置";
            this.tabControl1.ResumeLayout(false);
            this.pageFilter.ResumeLayout(false);
            this.pageFilter.PerformLayout();
            this.pageFieldMapper.ResumeLayout(false);
            this.pageFieldMapper.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TableNotExistsIcon)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.CheckBox IsFilterCheck;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox SQLEdit;
        private System.Windows.Forms.Button BtnOK;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.Button BtnTest;
        private System.Windows.Forms.Label BtnInsertMacro;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage pageFilter;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox MacroListBox;
        private System.Windows.Forms.Label BtnAddMacro;
        private System.Windows.Forms.ContextMenuStrip MacroMenu;
        private System.Windows.Forms.TabPage pageFieldMapper;
        private System.Windows.Forms.RadioButton radioFieldMapping2;
        private System.Windows.Forms.RadioButton radioFieldMapping1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox DestTableNameEdit;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label BtnUnSelectAll;
        private System.Windows.Forms.Label BtnSelectAll;
        private System.Windows.Forms.Label BtnIntervalSelAll;
        private System.Windows.Forms.ListBox FieldMapList;
        private System.Windows.Forms.PictureBox TableNotExistsIcon;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
