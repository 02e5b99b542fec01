namespace Xcontact_Agente
{
    partial class RamaisMonitor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RamaisMonitor));
            this.lvRamais = new System.Windows.Forms.ListView();
            this.chRamal = new System.Windows.Forms.ColumnHeader();
            this.chEstado = new System.Windows.Forms.ColumnHeader();
            this.chNumero = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvRamais
            // 
            resources.ApplyResources(this.lvRamais, "lvRamais");
            this.lvRamais.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chRamal,
            this.chEstado,
            this.chNumero});
            this.lvRamais.FullRowSelect = true;
            this.lvRamais.HideSelection = false;
            this.lvRamais.Name = "lvRamais";
            this.lvRamais.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvRamais.UseCompatibleStateImageBehavior = false;
            this.lvRamais.View = System.Windows.Forms.View.Details;
            // 
            // chRamal
            // 
            resources.ApplyResources(this.chRamal, "chRamal");
            // 
            // chEstado
            // 
            resources.ApplyResources(this.chEstado, "chEstado");
            // 
            // chNumero
            // 
            resources.ApplyResources(this.chNumero, "chNumero");
            // 
            // RamaisMonitor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lvRamais);
            this.Name = "RamaisMonitor";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RamaisMonitor_FormClosed);
            this.Load += new System.EventHandler(this.RamaisMonitor_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView lvRamais;
        private System.Windows.Forms.ColumnHeader chRamal;
        private System.Windows.Forms.ColumnHeader chEstado;
        private System.Windows.Forms.ColumnHeader chNumero;
    }
}
