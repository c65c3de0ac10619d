namespace TalteLix.TalteLixGUI
{
    partial class ListViewCatrom
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ListViewCatrom
            // 
            this.AutoArrange = false;
            this.FullRowSelect = true;
            this.GridLines = true;
            this.HideSelection = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.MultiSelect = false;
            this.Name = "ListViewCatrom";
            this.Size = new System.Drawing.Size(121, 97);
            this.TabIndex = 0;
            this.UseCompatibleStateImageBehavior = false;
            this.View = System.Windows.Forms.View.Details;
            this.VirtualMode = true;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
