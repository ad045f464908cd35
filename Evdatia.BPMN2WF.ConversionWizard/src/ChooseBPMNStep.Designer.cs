namespace Evdatia.BPMN2WF.ConversionWizard
{
  partial class ChooseBPMNStep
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChooseBPMNStep));
      this.panelDesigner = new System.Windows.Forms.Panel();
      this.SuspendLayout();
      // 
      // panelDesigner
      // 
      this.panelDesigner.Location = new System.Drawing.Point(0, 0);
      this.panelDesigner.Margin = new System.Windows.Forms.Padding(0);
      this.panelDesigner.Name = "panelDesigner";
      this.panelDesigner.Size = new System.Drawing.Size(696, 377);
      this.panelDesigner.TabIndex = 1;
      // 
      // ChooseBPMNStep
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(692, 373);
      this.Controls.Add(this.panelDesigner);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "ChooseBPMNStep";
      this.Text = "Evdatia BPMN2WF";
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.Panel panelDesigner;
  }
}
