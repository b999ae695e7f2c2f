namespace LANVEVEL
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;
	public partial class MacroEditForm : Form
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public MacroEditForm()
		{
			this.InitializeComponent();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetMacro(MacroObj Macro)
		{
			this._Macro = Macro;
			this.MacroNameEdit.Text = Macro.MacroName;
			this.MacroValueEdit.Text = Macro.MacroValue;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void BtnOK_Click(object sender, EventArgs e)
		{
			this._Macro.MacroName = this.MacroNameEdit.Text;
			this._Macro.MacroValue = this.MacroValueEdit.Text;
			base.DialogResult = DialogResult.OK;
			base.Close();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void MacroNameEdit_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (e.KeyChar == '\r' || e.KeyChar == '\n')
			{
				this.MacroValueEdit.Focus();
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.BtnCancel = new Button();
			this.BtnOK = new Button();
			this.label1 = new Label();
			this.label2 = new Label();
			this.MacroNameEdit = new TextBox();
			this.MacroValueEdit = new TextBox();
			base.SuspendLayout();
			this.BtnCancel.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.BtnCancel.DialogResult = DialogResult.Cancel;
			this.BtnCancel.Location = new System.Drawing.Point(289, 136);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(75, 23);
			this.BtnCancel.TabIndex = 3;
			this.BtnCancel.Text = "取消(&C)";
			this.BtnCancel.UseVisualStyleBackColor = true;
			this.BtnOK.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			this.BtnOK.Location = new System.Drawing.Point(208, 136);
			this.BtnOK.Name = "BtnOK";
			this.BtnOK.Size = new System.Drawing.Size(75, 23);
			this.BtnOK.TabIndex = 2;
			this.BtnOK.Text = "确定(&O)";
			this.BtnOK.UseVisualStyleBackColor = true;
			this.BtnOK.Click += new EventHandler(this.BtnOK_Click);
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(24, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(41, 12);
			this.label1.TabIndex = 7;
			this.label1.Text = "变量名";
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(24, 77);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(41, 12);
			this.label2.TabIndex = 8;
			this.label2.Text = "变量值";
			this.MacroNameEdit.Location = new System.Drawing.Point(26, 42);
			this.MacroNameEdit.Name = "MacroNameEdit";
			this.MacroNameEdit.Size = new System.Drawing.Size(338, 21);
			this.MacroNameEdit.TabIndex = 0;
			this.MacroNameEdit.KeyPress += new KeyPressEventHandler(this.MacroNameEdit_KeyPress);
			this.MacroValueEdit.Location = new System.Drawing.Point(26, 97);
			this.MacroValueEdit.Name = "MacroValueEdit";
			this.MacroValueEdit.Size = new System.Drawing.Size(338, 21);
			this.MacroValueEdit.TabIndex = 1;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.CancelButton = this.BtnCancel;
			base.ClientSize = new System.Drawing.Size(390, 175);
			base.Controls.Add(this.MacroValueEdit);
			base.Controls.Add(this.MacroNameEdit);
			base.Controls.Add(this.label2);
			base.Controls.Add(this.label1);
			base.Controls.Add(this.BtnCancel);
			base.Controls.Add(this.BtnOK);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "MacroEditForm";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterParent;
			this.Text = "编辑宏变量";
			base.ResumeLayout(false);
			base.PerformLayout();
		}
		private IContainer components;
		private Button BtnCancel;
		private Button BtnOK;
		private Label label1;
		private Label label2;
		private TextBox MacroNameEdit;
		private TextBox MacroValueEdit;
	}
}
