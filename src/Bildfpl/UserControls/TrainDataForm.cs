/*
 * A modal dialog whose three properties read and write straight through to its name box, text box
 * and colour button. A caller sets them before ShowDialog and reads them back after OK, with no
 * copy or check in between.
 */
using System.Drawing;
using System.Windows.Forms;
using alleNor.Common;
using alleNor.Common.Forms;

namespace Bildfpl.UserControls
{
  /// <summary>
  /// Edits a train's name, additional text and colour.
  /// </summary>
  public class TrainDataForm : Dialog
  {
    public TrainDataForm()
    {
      InitializeComponent();
      // The designer code gives the buttons no text, so the text is set here, after
      // InitializeComponent has created them.
      cmdOK.Text = UIResources.Btn_OK;
      cmdCancel.Text = UIResources.Btn_Cancel;
    }

    public string TrainName
    {
      get { return txtName.Text; }
      set { txtName.Text = value; }
    }

    public string TrainAdditionalText
    {
      get { return txtAdditionalText.Text; }
      set { txtAdditionalText.Text = value; }
    }

    public Color TrainColor
    {
      get { return btnColor.SelectedColor; }
      set { btnColor.SelectedColor = value; }
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Label and form texts come from the form's resources through ApplyResources. Enter and Esc
    /// close the dialog with OK and Cancel through AcceptButton and CancelButton.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrainDataForm));
      this.lblName = new System.Windows.Forms.Label();
      this.txtName = new System.Windows.Forms.TextBox();
      this.lblAdditionalText = new System.Windows.Forms.Label();
      this.txtAdditionalText = new System.Windows.Forms.TextBox();
      this.lblColor = new System.Windows.Forms.Label();
      this.btnColor = new alleNor.Common.UserControls.ColorDialogButton();
      this.cmdOK = new System.Windows.Forms.Button();
      this.cmdCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblName
      // 
      this.lblName.AutoSize = true;
      this.lblName.Location = new System.Drawing.Point(12, 15);
      this.lblName.Name = "lblName";
      resources.ApplyResources(this.lblName, "lblName");
      // 
      // txtName
      // 
      this.txtName.Location = new System.Drawing.Point(110, 12);
      this.txtName.Name = "txtName";
      this.txtName.Size = new System.Drawing.Size(260, 20);
      // 
      // lblAdditionalText
      // 
      this.lblAdditionalText.AutoSize = true;
      this.lblAdditionalText.Location = new System.Drawing.Point(12, 41);
      this.lblAdditionalText.Name = "lblAdditionalText";
      resources.ApplyResources(this.lblAdditionalText, "lblAdditionalText");
      // 
      // txtAdditionalText
      // 
      this.txtAdditionalText.Location = new System.Drawing.Point(110, 38);
      this.txtAdditionalText.Multiline = true;
      this.txtAdditionalText.Name = "txtAdditionalText";
      this.txtAdditionalText.Size = new System.Drawing.Size(260, 60);
      // 
      // lblColor
      // 
      this.lblColor.AutoSize = true;
      this.lblColor.Location = new System.Drawing.Point(12, 109);
      this.lblColor.Name = "lblColor";
      resources.ApplyResources(this.lblColor, "lblColor");
      // 
      // btnColor
      // 
      this.btnColor.Location = new System.Drawing.Point(110, 104);
      this.btnColor.Name = "btnColor";
      this.btnColor.Size = new System.Drawing.Size(75, 23);
      // 
      // cmdOK
      // 
      this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.cmdOK.Location = new System.Drawing.Point(214, 140);
      this.cmdOK.Name = "cmdOK";
      this.cmdOK.Size = new System.Drawing.Size(75, 23);
      // 
      // cmdCancel
      // 
      this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cmdCancel.Location = new System.Drawing.Point(295, 140);
      this.cmdCancel.Name = "cmdCancel";
      this.cmdCancel.Size = new System.Drawing.Size(75, 23);
      // 
      // TrainDataForm
      // 
      this.AcceptButton = this.cmdOK;
      this.CancelButton = this.cmdCancel;
      this.ClientSize = new System.Drawing.Size(382, 175);
      this.Controls.Add(this.lblName);
      this.Controls.Add(this.txtName);
      this.Controls.Add(this.lblAdditionalText);
      this.Controls.Add(this.txtAdditionalText);
      this.Controls.Add(this.lblColor);
      this.Controls.Add(this.btnColor);
      this.Controls.Add(this.cmdOK);
      this.Controls.Add(this.cmdCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "TrainDataForm";
      resources.ApplyResources(this, "$this");
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Label lblName;
    private System.Windows.Forms.TextBox txtName;
    private System.Windows.Forms.Label lblAdditionalText;
    private System.Windows.Forms.TextBox txtAdditionalText;
    private System.Windows.Forms.Label lblColor;
    private alleNor.Common.UserControls.ColorDialogButton btnColor;
    private System.Windows.Forms.Button cmdOK;
    private System.Windows.Forms.Button cmdCancel;

    #endregion
  }
}
