namespace Aging_Rack
{
    partial class LicenseForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LicenseForm));
            this.license = new CCWin.SkinControl.SkinWaterTextBox();
            this.pcCode = new CCWin.SkinControl.SkinWaterTextBox();
            this.skinLabel4 = new CCWin.SkinControl.SkinLabel();
            this.skinLabel6 = new CCWin.SkinControl.SkinLabel();
            this.btnLicense = new CCWin.SkinControl.SkinButton();
            this.SuspendLayout();
            // 
            // license
            // 
            this.license.Location = new System.Drawing.Point(117, 107);
            this.license.Name = "license";
            this.license.Size = new System.Drawing.Size(122, 21);
            this.license.TabIndex = 21;
            this.license.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.license.WaterText = "";
            // 
            // pcCode
            // 
            this.pcCode.Location = new System.Drawing.Point(117, 70);
            this.pcCode.Name = "pcCode";
            this.pcCode.ReadOnly = true;
            this.pcCode.Size = new System.Drawing.Size(211, 21);
            this.pcCode.TabIndex = 20;
            this.pcCode.WaterColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.pcCode.WaterText = "";
            // 
            // skinLabel4
            // 
            this.skinLabel4.AutoSize = true;
            this.skinLabel4.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel4.BorderColor = System.Drawing.Color.White;
            this.skinLabel4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel4.Location = new System.Drawing.Point(55, 72);
            this.skinLabel4.Name = "skinLabel4";
            this.skinLabel4.Size = new System.Drawing.Size(56, 17);
            this.skinLabel4.TabIndex = 18;
            this.skinLabel4.Text = "机器码：";
            this.skinLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // skinLabel6
            // 
            this.skinLabel6.AutoSize = true;
            this.skinLabel6.BackColor = System.Drawing.Color.Transparent;
            this.skinLabel6.BorderColor = System.Drawing.Color.White;
            this.skinLabel6.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.skinLabel6.Location = new System.Drawing.Point(55, 109);
            this.skinLabel6.Name = "skinLabel6";
            this.skinLabel6.Size = new System.Drawing.Size(56, 17);
            this.skinLabel6.TabIndex = 19;
            this.skinLabel6.Text = "授权码：";
            this.skinLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnLicense
            // 
            this.btnLicense.BackColor = System.Drawing.Color.Transparent;
            this.btnLicense.ControlState = CCWin.SkinClass.ControlState.Normal;
            this.btnLicense.DownBack = null;
            this.btnLicense.Location = new System.Drawing.Point(262, 104);
            this.btnLicense.MouseBack = null;
            this.btnLicense.Name = "btnLicense";
            this.btnLicense.NormlBack = null;
            this.btnLicense.Size = new System.Drawing.Size(66, 26);
            this.btnLicense.TabIndex = 22;
            this.btnLicense.Text = "授权";
            this.btnLicense.UseVisualStyleBackColor = false;
            this.btnLicense.Click += new System.EventHandler(this.btnLicense_Click);
            // 
            // LicenseForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(373, 194);
            this.Controls.Add(this.btnLicense);
            this.Controls.Add(this.license);
            this.Controls.Add(this.pcCode);
            this.Controls.Add(this.skinLabel4);
            this.Controls.Add(this.skinLabel6);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(373, 194);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(373, 194);
            this.Name = "LicenseForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "授权";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        // 文本框：授权码、机器码
        private CCWin.SkinControl.SkinWaterTextBox license;
        private CCWin.SkinControl.SkinWaterTextBox pcCode;

        // 标签：授权码、机器码
        private CCWin.SkinControl.SkinLabel skinLabel4;
        private CCWin.SkinControl.SkinLabel skinLabel6;

        // “授权”按钮
        private CCWin.SkinControl.SkinButton btnLicense;
    }
}
