namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    partial class FormatsSelectControl
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatsSelectControl));
            this.chb16by9Opt = new System.Windows.Forms.CheckBox();
            this.chb1080iOpt = new System.Windows.Forms.CheckBox();
            this.chb720pOpt = new System.Windows.Forms.CheckBox();
            this.chb540pOpt = new System.Windows.Forms.CheckBox();
            this.chb480pOpt = new System.Windows.Forms.CheckBox();
            this.chb480iOpt = new System.Windows.Forms.CheckBox();
            this.chb16by9Custom = new System.Windows.Forms.CheckBox();
            this.chb1080iCustom = new System.Windows.Forms.CheckBox();
            this.chb720pCustom = new System.Windows.Forms.CheckBox();
            this.chb540pCustom = new System.Windows.Forms.CheckBox();
            this.chb480pCustom = new System.Windows.Forms.CheckBox();
            this.chb480iCustom = new System.Windows.Forms.CheckBox();
            this.chb16by9Dongle = new System.Windows.Forms.CheckBox();
            this.chb1080iDongle = new System.Windows.Forms.CheckBox();
            this.chb720pDongle = new System.Windows.Forms.CheckBox();
            this.chb540pDongle = new System.Windows.Forms.CheckBox();
            this.chb480pDongle = new System.Windows.Forms.CheckBox();
            this.chb480iDongle = new System.Windows.Forms.CheckBox();
            this.lbl16by9 = new System.Windows.Forms.Label();
            this.lbl1080i = new System.Windows.Forms.Label();
            this.lbl720p = new System.Windows.Forms.Label();
            this.lbl540p = new System.Windows.Forms.Label();
            this.lbl480p = new System.Windows.Forms.Label();
            this.lbl480i = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // chb16by9Opt
            // 
            resources.ApplyResources(this.chb16by9Opt, "chb16by9Opt");
            this.chb16by9Opt.Name = "chb16by9Opt";
            // 
            // chb1080iOpt
            // 
            resources.ApplyResources(this.chb1080iOpt, "chb1080iOpt");
            this.chb1080iOpt.Name = "chb1080iOpt";
            // 
            // chb720pOpt
            // 
            resources.ApplyResources(this.chb720pOpt, "chb720pOpt");
            this.chb720pOpt.Name = "chb720pOpt";
            // 
            // chb540pOpt
            // 
            resources.ApplyResources(this.chb540pOpt, "chb540pOpt");
            this.chb540pOpt.Name = "chb540pOpt";
            // 
            // chb480pOpt
            // 
            resources.ApplyResources(this.chb480pOpt, "chb480pOpt");
            this.chb480pOpt.Name = "chb480pOpt";
            // 
            // chb480iOpt
            // 
            resources.ApplyResources(this.chb480iOpt, "chb480iOpt");
            this.chb480iOpt.Name = "chb480iOpt";
            // 
            // chb16by9Custom
            // 
            resources.ApplyResources(this.chb16by9Custom, "chb16by9Custom");
            this.chb16by9Custom.Name = "chb16by9Custom";
            // 
            // chb1080iCustom
            // 
            resources.ApplyResources(this.chb1080iCustom, "chb1080iCustom");
            this.chb1080iCustom.Name = "chb1080iCustom";
            // 
            // chb720pCustom
            // 
            resources.ApplyResources(this.chb720pCustom, "chb720pCustom");
            this.chb720pCustom.Name = "chb720pCustom";
            // 
            // chb540pCustom
            // 
            resources.ApplyResources(this.chb540pCustom, "chb540pCustom");
            this.chb540pCustom.Name = "chb540pCustom";
            // 
            // chb480pCustom
            // 
            resources.ApplyResources(this.chb480pCustom, "chb480pCustom");
            this.chb480pCustom.Name = "chb480pCustom";
            // 
            // chb480iCustom
            // 
            resources.ApplyResources(this.chb480iCustom, "chb480iCustom");
            this.chb480iCustom.Name = "chb480iCustom";
            // 
            // chb16by9Dongle
            // 
            resources.ApplyResources(this.chb16by9Dongle, "chb16by9Dongle");
            this.chb16by9Dongle.Name = "chb16by9Dongle";
            this.chb16by9Dongle.TabStop = false;
            // 
            // chb1080iDongle
            // 
            resources.ApplyResources(this.chb1080iDongle, "chb1080iDongle");
            this.chb1080iDongle.Name = "chb1080iDongle";
            this.chb1080iDongle.TabStop = false;
            // 
            // chb720pDongle
            // 
            resources.ApplyResources(this.chb720pDongle, "chb720pDongle");
            this.chb720pDongle.Name = "chb720pDongle";
            this.chb720pDongle.TabStop = false;
            // 
            // chb540pDongle
            // 
            resources.ApplyResources(this.chb540pDongle, "chb540pDongle");
            this.chb540pDongle.Name = "chb540pDongle";
            this.chb540pDongle.TabStop = false;
            // 
            // chb480pDongle
            // 
            resources.ApplyResources(this.chb480pDongle, "chb480pDongle");
            this.chb480pDongle.Name = "chb480pDongle";
            this.chb480pDongle.TabStop = false;
            // 
            // chb480iDongle
            // 
            resources.ApplyResources(this.chb480iDongle, "chb480iDongle");
            this.chb480iDongle.Name = "chb480iDongle";
            this.chb480iDongle.TabStop = false;
            // 
            // lbl16by9
            // 
            resources.ApplyResources(this.lbl16by9, "lbl16by9");
            this.lbl16by9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbl16by9.Name = "lbl16by9";
            // 
            // lbl1080i
            // 
            resources.ApplyResources(this.lbl1080i, "lbl1080i");
            this.lbl1080i.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbl1080i.Name = "lbl1080i";
            // 
            // lbl720p
            // 
            resources.ApplyResources(this.lbl720p, "lbl720p");
            this.lbl720p.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbl720p.Name = "lbl720p";
            // 
            // lbl540p
            // 
            resources.ApplyResources(this.lbl540p, "lbl540p");
            this.lbl540p.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbl540p.Name = "lbl540p";
            // 
            // lbl480p
            // 
            resources.ApplyResources(this.lbl480p, "lbl480p");
            this.lbl480p.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbl480p.Name = "lbl480p";
            // 
            // lbl480i
            // 
            resources.ApplyResources(this.lbl480i, "lbl480i");
            this.lbl480i.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbl480i.Name = "lbl480i";
            // 
            // FormatsSelectControl
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lbl16by9);
            this.Controls.Add(this.lbl1080i);
            this.Controls.Add(this.lbl720p);
            this.Controls.Add(this.lbl540p);
            this.Controls.Add(this.lbl480p);
            this.Controls.Add(this.lbl480i);
            this.Controls.Add(this.chb16by9Opt);
            this.Controls.Add(this.chb1080iOpt);
            this.Controls.Add(this.chb720pOpt);
            this.Controls.Add(this.chb540pOpt);
            this.Controls.Add(this.chb480pOpt);
            this.Controls.Add(this.chb480iOpt);
            this.Controls.Add(this.chb16by9Custom);
            this.Controls.Add(this.chb1080iCustom);
            this.Controls.Add(this.chb720pCustom);
            this.Controls.Add(this.chb540pCustom);
            this.Controls.Add(this.chb480pCustom);
            this.Controls.Add(this.chb480iCustom);
            this.Controls.Add(this.chb16by9Dongle);
            this.Controls.Add(this.chb1080iDongle);
            this.Controls.Add(this.chb720pDongle);
            this.Controls.Add(this.chb540pDongle);
            this.Controls.Add(this.chb480pDongle);
            this.Controls.Add(this.chb480iDongle);
            this.Name = "FormatsSelectControl";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lbl480p;
        private System.Windows.Forms.CheckBox chb480iOpt;
        private System.Windows.Forms.CheckBox chb1080iCustom;
        private System.Windows.Forms.CheckBox chb720pCustom;
        private System.Windows.Forms.CheckBox chb540pCustom;
        private System.Windows.Forms.CheckBox chb480pCustom;
        private System.Windows.Forms.CheckBox chb480iCustom;
        private System.Windows.Forms.CheckBox chb16by9Dongle;
        private System.Windows.Forms.CheckBox chb1080iDongle;
        private System.Windows.Forms.CheckBox chb720pDongle;
        private System.Windows.Forms.CheckBox chb540pDongle;
        private System.Windows.Forms.CheckBox chb480pDongle;
        private System.Windows.Forms.CheckBox chb480iDongle;
        private System.Windows.Forms.Label lbl16by9;
        private System.Windows.Forms.Label lbl1080i;
        private System.Windows.Forms.Label lbl720p;
        private System.Windows.Forms.Label lbl540p;
        private System.Windows.Forms.Label lbl480i;
        private System.Windows.Forms.CheckBox chb16by9Opt;
        private System.Windows.Forms.CheckBox chb1080iOpt;
        private System.Windows.Forms.CheckBox chb720pOpt;
        private System.Windows.Forms.CheckBox chb540pOpt;
        private System.Windows.Forms.CheckBox chb480pOpt;
        private System.Windows.Forms.CheckBox chb16by9Custom;
    }
}
