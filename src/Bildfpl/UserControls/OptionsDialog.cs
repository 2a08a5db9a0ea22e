/*
 * Lets the user edit PDF page and chart styling settings in a modal dialog and preview them.
 * Assigning Settings fills the controls through DataToUi. OK or Save writes the control values
 * back into that same ProgSettings object through DataFromUi, and Save also persists them. Cancel
 * has no click handler, so the edited object stays unchanged. The example button copies the
 * current control values into a throwaway ProgSettings, renders a cached sample timetable to a
 * temporary PDF, and hands the file to the optional ExamplePdfViewer.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using PdfSharp;
using PdfSharp.Drawing;
using System.IO;

using alleNor.Common;
using alleNor.Common.Forms;
using alleNor.Common.UserControls;
using alleNor.CommonBL.Entities;

using BildfplBL;
using BildfplBL.Entities;
using BildfplBL.Serializers;

namespace Bildfpl.UserControls
{
  public class OptionsDialog : Dialog
  {
    #region private data

    /// <summary>
    /// The caller's settings instance. OK and Save write into it directly, so the caller sees the
    /// changes without copying anything back.
    /// </summary>
    private ProgSettings _settings;
    /// <summary>
    /// Filled on first preview by GetExampleData and reused for every later preview while this
    /// dialog lives.
    /// </summary>
    private Fpl _exampleData = null;

    #endregion

    #region public properties

    public ProgSettings Settings
    {
      get { return _settings; }
      // Assigning refreshes all controls at once. The combo data sources are bound in the
      // constructor, so DataToUi has items to select. Assigning null leaves the controls as they
      // were.
      set { 
        _settings = value;
        DataToUi();
      }
    }
    /// <summary>
    /// Optional. When null, a preview PDF is still generated and deleted but never shown.
    /// </summary>
    public WebBrowser ExamplePdfViewer { get; set; }

    #endregion

    #region public methods

    public OptionsDialog( )
      : base( )
    {
      InitializeComponent();
      // Set after InitializeComponent so these texts replace whatever the form resources applied
      // to the buttons.
      cmdOK.Text = UIResources.Btn_OK;
      cmdCancel.Text = UIResources.Btn_Cancel;
      // Both combos must be bound here, before Settings can be assigned, or DataToUi would set
      // SelectedValue on lists with no items.
      cbPageSize.SetDataSource(typeof(PageSize), Properties.Resources.ResourceManager, "PageSize_", PageSize.Undefined);
      cbPageOrientation.SetDataSource(typeof(PageOrientation), Properties.Resources.ResourceManager, "PageOrientation_");
    }

    #endregion

    #region Data transfer

    /// <summary>
    /// Takes the target as a parameter so it can fill either the edited settings or a fresh
    /// instance used only for the preview. The key strings must match those read in DataToUi, or a
    /// value written here is never shown again.
    /// </summary>
    private void DataFromUi(ProgSettings settings)
    {
      if (settings == null)
      {
        return;
      }
      settings.SetValue("PageSize", (PageSize)cbPageSize.SelectedValue);
      settings.SetValue("PageOrientation", (PageOrientation)cbPageOrientation.SelectedValue);
      settings.SetValue("TopMargin", udTopMargin.SelectedUnit);
      settings.SetValue("BottomMargin", udBottomMargin.SelectedUnit);
      settings.SetValue("LeftMargin", udLeftMargin.SelectedUnit);
      settings.SetValue("RightMargin", udRightMargin.SelectedUnit);
      settings.SetValue("TitleFont", btnTitleFont.SelectedFont);
      settings.SetValue("TitleColor", btnTitleFont.SelectedColor);
      settings.SetValue("AxisLabelFont", btnAxisFont.SelectedFont);
      settings.SetValue("AxisLabelColor", btnAxisFont.SelectedColor);
      settings.SetValue("AxisColor", btnAxisColor.SelectedColor);
      settings.SetValue("LegendWidth", udLegendWidth.SelectedUnit);
      settings.SetValue("LegendNameFont", btnLegendNameFont.SelectedFont);
      settings.SetValue("LegendNameColor", btnLegendNameFont.SelectedColor);
      settings.SetValue("LegendAdditionalFont", btnLegendAdditionalFont.SelectedFont);
      settings.SetValue("LegendAdditionalColor", btnLegendAdditionalFont.SelectedColor);
      settings.SetValue("AutoSavePreferences", chkAutoSavePreferences.Checked);
    }

    /// <summary>
    /// Mirror of DataFromUi. It reads the same seventeen keys into the same controls, so adding a
    /// setting means editing both methods.
    /// </summary>
    private void DataToUi()
    {
      if (_settings == null)
      {
        return;
      }
      cbPageSize.SelectedValue = _settings.GetValueOrDefault<PageSize>("PageSize");
      cbPageOrientation.SelectedValue = _settings.GetValueOrDefault<PageOrientation>("PageOrientation");
      udTopMargin.SelectedUnit = _settings.GetValueOrDefault<XUnit>("TopMargin");
      udBottomMargin.SelectedUnit = _settings.GetValueOrDefault<XUnit>("BottomMargin");
      udLeftMargin.SelectedUnit = _settings.GetValueOrDefault<XUnit>("LeftMargin");
      udRightMargin.SelectedUnit = _settings.GetValueOrDefault<XUnit>("RightMargin");
      btnTitleFont.SelectedFont = _settings.GetValueOrDefault<Font>("TitleFont");
      btnTitleFont.SelectedColor = _settings.GetValueOrDefault<Color>("TitleColor");
      btnAxisFont.SelectedFont = _settings.GetValueOrDefault<Font>("AxisLabelFont");
      btnAxisFont.SelectedColor = _settings.GetValueOrDefault<Color>("AxisLabelColor");
      btnAxisColor.SelectedColor = _settings.GetValueOrDefault<Color>("AxisColor");
      udLegendWidth.SelectedUnit = _settings.GetValueOrDefault<XUnit>("LegendWidth");
      btnLegendNameFont.SelectedFont = _settings.GetValueOrDefault<Font>("LegendNameFont");
      btnLegendNameFont.SelectedColor = _settings.GetValueOrDefault<Color>("LegendNameColor");
      btnLegendAdditionalFont.SelectedFont = _settings.GetValueOrDefault<Font>("LegendAdditionalFont");
      btnLegendAdditionalFont.SelectedColor = _settings.GetValueOrDefault<Color>("LegendAdditionalColor");
      chkAutoSavePreferences.Checked = _settings.GetValueOrDefault<bool>("AutoSavePreferences");
    }

    #endregion

    #region event handlers

    /// <summary>
    /// Only copies values back. The dialog closes because the designer gives cmdOK DialogResult.OK,
    /// and it is also the AcceptButton.
    /// </summary>
    private void cmdOK_Click(object sender, EventArgs e)
    {
      DataFromUi(_settings);
    }

    /// <summary>
    /// Writes back and persists without closing, because cmdSave has no DialogResult. The null
    /// check is needed because DataFromUi silently does nothing on null.
    /// </summary>
    private void cmdSave_Click(object sender, EventArgs e)
    {
      DataFromUi(_settings);
      if (_settings != null)
      {
        _settings.SaveSettings();
      }
    }

    private void btnCreateExample_Click(object sender, EventArgs e)
    {
      if (_settings == null)
      {
        return;
      }
      if (ExamplePdfViewer != null)
      {
        // The viewer is emptied before a new file is generated for it.
        ExamplePdfViewer.unloadPdf();
      }
      // GetTempFileName creates an empty file with a unique name, and CreatePDF then writes into
      // that path.
      string filePath = Path.GetTempFileName();

      // A separate settings object keeps previews from changing _settings before OK or Save is
      // pressed.
      ProgSettings settings = new ProgSettings();
      DataFromUi(settings);
      new FplPdfCreator(GetExampleData()) { Settings = new FplPdfCreatorSettings(settings) }.CreatePDF(filePath);
      if (ExamplePdfViewer != null)
      {
        ExamplePdfViewer.loadPdf(filePath);
      }
      // Removes the temporary file after every click, so repeated previews leave none behind.
      File.Delete(filePath);
    }

    #endregion

    #region private methods

    /// <summary>
    /// Deserializes the embedded sample once. The stream is disposed after reading, and later calls
    /// return the cached object.
    /// </summary>
    private Fpl GetExampleData()
    {
      if (_exampleData == null)
      {
        using (MemoryStream stream = new MemoryStream(Properties.Resources.ExampleFpl))
        {
          _exampleData = new FplSerializer().Deserialize(stream);
        }

      }
      return _exampleData;
    }

    #endregion

    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Disposes the designer's component container, which holds the tooltip, then lets the base
    /// form dispose its controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds and lays out all controls from the form resources. Only cmdOK and cmdCancel carry a
    /// DialogResult. The margin and legend-width boxes get decimal.MaxValue as their maximum, and
    /// their starting units come from resources until DataToUi overwrites them.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsDialog));
      this.pnlButtons = new System.Windows.Forms.Panel();
      this.chkAutoSavePreferences = new System.Windows.Forms.CheckBox();
      this.cmdOK = new System.Windows.Forms.Button();
      this.cmdSave = new System.Windows.Forms.Button();
      this.cmdCancel = new System.Windows.Forms.Button();
      this.gbGraph = new System.Windows.Forms.GroupBox();
      this.lblLegendAdditionalFont = new System.Windows.Forms.Label();
      this.lblLegendNameFont = new System.Windows.Forms.Label();
      this.lblLegendWidth = new System.Windows.Forms.Label();
      this.lblAxisColor = new System.Windows.Forms.Label();
      this.lblAxisLabelFont = new System.Windows.Forms.Label();
      this.lblTitleFont = new System.Windows.Forms.Label();
      this.btnAxisColor = new alleNor.Common.UserControls.ColorDialogButton();
      this.btnLegendAdditionalFont = new alleNor.Common.UserControls.FontDialogButton();
      this.btnLegendNameFont = new alleNor.Common.UserControls.FontDialogButton();
      this.btnAxisFont = new alleNor.Common.UserControls.FontDialogButton();
      this.btnTitleFont = new alleNor.Common.UserControls.FontDialogButton();
      this.udLegendWidth = new Bildfpl.UserControls.XUnitNumericUpDown();
      this.gbPage = new System.Windows.Forms.GroupBox();
      this.btnCreateExample = new System.Windows.Forms.Button();
      this.cbPageSize = new alleNor.Common.UserControls.EnumComboBox();
      this.cbPageOrientation = new alleNor.Common.UserControls.EnumComboBox();
      this.lblPageOrientation = new System.Windows.Forms.Label();
      this.lblPageSize = new System.Windows.Forms.Label();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.udRightMargin = new Bildfpl.UserControls.XUnitNumericUpDown();
      this.lblRightMargin = new System.Windows.Forms.Label();
      this.udLeftMargin = new Bildfpl.UserControls.XUnitNumericUpDown();
      this.lblLeftMargin = new System.Windows.Forms.Label();
      this.udBottomMargin = new Bildfpl.UserControls.XUnitNumericUpDown();
      this.lblBottomMargin = new System.Windows.Forms.Label();
      this.udTopMargin = new Bildfpl.UserControls.XUnitNumericUpDown();
      this.lblTopMargin = new System.Windows.Forms.Label();
      this.dlgFont = new System.Windows.Forms.FontDialog();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.pnlButtons.SuspendLayout();
      this.gbGraph.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udLegendWidth)).BeginInit();
      this.gbPage.SuspendLayout();
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.udRightMargin)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.udLeftMargin)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.udBottomMargin)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.udTopMargin)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlButtons
      // 
      this.pnlButtons.Controls.Add(this.chkAutoSavePreferences);
      this.pnlButtons.Controls.Add(this.cmdOK);
      this.pnlButtons.Controls.Add(this.cmdSave);
      this.pnlButtons.Controls.Add(this.cmdCancel);
      resources.ApplyResources(this.pnlButtons, "pnlButtons");
      this.pnlButtons.Name = "pnlButtons";
      // 
      // chkAutoSavePreferences
      // 
      resources.ApplyResources(this.chkAutoSavePreferences, "chkAutoSavePreferences");
      this.chkAutoSavePreferences.Name = "chkAutoSavePreferences";
      this.toolTip.SetToolTip(this.chkAutoSavePreferences, resources.GetString("chkAutoSavePreferences.ToolTip"));
      this.chkAutoSavePreferences.UseVisualStyleBackColor = true;
      // 
      // cmdOK
      // 
      resources.ApplyResources(this.cmdOK, "cmdOK");
      this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.cmdOK.Name = "cmdOK";
      this.toolTip.SetToolTip(this.cmdOK, resources.GetString("cmdOK.ToolTip"));
      this.cmdOK.UseVisualStyleBackColor = true;
      this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
      // 
      // cmdSave
      // 
      resources.ApplyResources(this.cmdSave, "cmdSave");
      this.cmdSave.Name = "cmdSave";
      this.toolTip.SetToolTip(this.cmdSave, resources.GetString("cmdSave.ToolTip"));
      this.cmdSave.UseVisualStyleBackColor = true;
      this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
      // 
      // cmdCancel
      // 
      resources.ApplyResources(this.cmdCancel, "cmdCancel");
      this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cmdCancel.Name = "cmdCancel";
      this.toolTip.SetToolTip(this.cmdCancel, resources.GetString("cmdCancel.ToolTip"));
      this.cmdCancel.UseVisualStyleBackColor = true;
      // 
      // gbGraph
      // 
      this.gbGraph.Controls.Add(this.lblLegendAdditionalFont);
      this.gbGraph.Controls.Add(this.lblLegendNameFont);
      this.gbGraph.Controls.Add(this.lblLegendWidth);
      this.gbGraph.Controls.Add(this.lblAxisColor);
      this.gbGraph.Controls.Add(this.lblAxisLabelFont);
      this.gbGraph.Controls.Add(this.lblTitleFont);
      this.gbGraph.Controls.Add(this.btnAxisColor);
      this.gbGraph.Controls.Add(this.btnLegendAdditionalFont);
      this.gbGraph.Controls.Add(this.btnLegendNameFont);
      this.gbGraph.Controls.Add(this.btnAxisFont);
      this.gbGraph.Controls.Add(this.btnTitleFont);
      this.gbGraph.Controls.Add(this.udLegendWidth);
      resources.ApplyResources(this.gbGraph, "gbGraph");
      this.gbGraph.Name = "gbGraph";
      this.gbGraph.TabStop = false;
      // 
      // lblLegendAdditionalFont
      // 
      resources.ApplyResources(this.lblLegendAdditionalFont, "lblLegendAdditionalFont");
      this.lblLegendAdditionalFont.Name = "lblLegendAdditionalFont";
      this.toolTip.SetToolTip(this.lblLegendAdditionalFont, resources.GetString("lblLegendAdditionalFont.ToolTip"));
      // 
      // lblLegendNameFont
      // 
      resources.ApplyResources(this.lblLegendNameFont, "lblLegendNameFont");
      this.lblLegendNameFont.Name = "lblLegendNameFont";
      this.toolTip.SetToolTip(this.lblLegendNameFont, resources.GetString("lblLegendNameFont.ToolTip"));
      // 
      // lblLegendWidth
      // 
      resources.ApplyResources(this.lblLegendWidth, "lblLegendWidth");
      this.lblLegendWidth.Name = "lblLegendWidth";
      this.toolTip.SetToolTip(this.lblLegendWidth, resources.GetString("lblLegendWidth.ToolTip"));
      // 
      // lblAxisColor
      // 
      resources.ApplyResources(this.lblAxisColor, "lblAxisColor");
      this.lblAxisColor.Name = "lblAxisColor";
      this.toolTip.SetToolTip(this.lblAxisColor, resources.GetString("lblAxisColor.ToolTip"));
      // 
      // lblAxisLabelFont
      // 
      resources.ApplyResources(this.lblAxisLabelFont, "lblAxisLabelFont");
      this.lblAxisLabelFont.Name = "lblAxisLabelFont";
      this.toolTip.SetToolTip(this.lblAxisLabelFont, resources.GetString("lblAxisLabelFont.ToolTip"));
      // 
      // lblTitleFont
      // 
      resources.ApplyResources(this.lblTitleFont, "lblTitleFont");
      this.lblTitleFont.Name = "lblTitleFont";
      this.toolTip.SetToolTip(this.lblTitleFont, resources.GetString("lblTitleFont.ToolTip"));
      // 
      // btnAxisColor
      // 
      resources.ApplyResources(this.btnAxisColor, "btnAxisColor");
      this.btnAxisColor.Name = "btnAxisColor";
      this.btnAxisColor.SelectedColor = System.Drawing.Color.Empty;
      this.btnAxisColor.UseVisualStyleBackColor = true;
      // 
      // btnLegendAdditionalFont
      // 
      resources.ApplyResources(this.btnLegendAdditionalFont, "btnLegendAdditionalFont");
      this.btnLegendAdditionalFont.Name = "btnLegendAdditionalFont";
      this.btnLegendAdditionalFont.SelectedColor = System.Drawing.Color.Empty;
      this.btnLegendAdditionalFont.SelectedFont = null;
      this.btnLegendAdditionalFont.UseVisualStyleBackColor = true;
      // 
      // btnLegendNameFont
      // 
      resources.ApplyResources(this.btnLegendNameFont, "btnLegendNameFont");
      this.btnLegendNameFont.Name = "btnLegendNameFont";
      this.btnLegendNameFont.SelectedColor = System.Drawing.Color.Empty;
      this.btnLegendNameFont.SelectedFont = null;
      this.btnLegendNameFont.UseVisualStyleBackColor = true;
      // 
      // btnAxisFont
      // 
      resources.ApplyResources(this.btnAxisFont, "btnAxisFont");
      this.btnAxisFont.Name = "btnAxisFont";
      this.btnAxisFont.SelectedColor = System.Drawing.Color.Empty;
      this.btnAxisFont.SelectedFont = null;
      this.btnAxisFont.UseVisualStyleBackColor = true;
      // 
      // btnTitleFont
      // 
      resources.ApplyResources(this.btnTitleFont, "btnTitleFont");
      this.btnTitleFont.Name = "btnTitleFont";
      this.btnTitleFont.SelectedColor = System.Drawing.Color.Empty;
      this.btnTitleFont.SelectedFont = null;
      this.btnTitleFont.UseVisualStyleBackColor = true;
      // 
      // udLegendWidth
      // 
      resources.ApplyResources(this.udLegendWidth, "udLegendWidth");
      this.udLegendWidth.Maximum = new decimal(new int[] { -1, -1, -1, 0 });
      this.udLegendWidth.Name = "udLegendWidth";
      this.udLegendWidth.SelectedUnit = ((PdfSharp.Drawing.XUnit)(resources.GetString("udLegendWidth.SelectedUnit")));
      // 
      // gbPage
      // 
      this.gbPage.Controls.Add(this.btnCreateExample);
      this.gbPage.Controls.Add(this.cbPageSize);
      this.gbPage.Controls.Add(this.cbPageOrientation);
      this.gbPage.Controls.Add(this.lblPageOrientation);
      this.gbPage.Controls.Add(this.lblPageSize);
      resources.ApplyResources(this.gbPage, "gbPage");
      this.gbPage.Name = "gbPage";
      this.gbPage.TabStop = false;
      // 
      // btnCreateExample
      // 
      resources.ApplyResources(this.btnCreateExample, "btnCreateExample");
      this.btnCreateExample.Name = "btnCreateExample";
      this.toolTip.SetToolTip(this.btnCreateExample, resources.GetString("btnCreateExample.ToolTip"));
      this.btnCreateExample.UseVisualStyleBackColor = true;
      this.btnCreateExample.Click += new System.EventHandler(this.btnCreateExample_Click);
      // 
      // cbPageSize
      // 
      this.cbPageSize.DataSource = null;
      this.cbPageSize.DisplayMember = "DisplayValue";
      this.cbPageSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbPageSize.EnumType = null;
      this.cbPageSize.FormattingEnabled = true;
      resources.ApplyResources(this.cbPageSize, "cbPageSize");
      this.cbPageSize.Name = "cbPageSize";
      this.cbPageSize.ResourceKeyPrefix = null;
      this.cbPageSize.ResourceManager = null;
      this.cbPageSize.ValueMember = "Value";
      // 
      // cbPageOrientation
      // 
      this.cbPageOrientation.DataSource = null;
      this.cbPageOrientation.DisplayMember = "DisplayValue";
      this.cbPageOrientation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbPageOrientation.EnumType = null;
      this.cbPageOrientation.FormattingEnabled = true;
      resources.ApplyResources(this.cbPageOrientation, "cbPageOrientation");
      this.cbPageOrientation.Name = "cbPageOrientation";
      this.cbPageOrientation.ResourceKeyPrefix = null;
      this.cbPageOrientation.ResourceManager = null;
      this.cbPageOrientation.ValueMember = "Value";
      // 
      // lblPageOrientation
      // 
      resources.ApplyResources(this.lblPageOrientation, "lblPageOrientation");
      this.lblPageOrientation.Name = "lblPageOrientation";
      this.toolTip.SetToolTip(this.lblPageOrientation, resources.GetString("lblPageOrientation.ToolTip"));
      // 
      // lblPageSize
      // 
      resources.ApplyResources(this.lblPageSize, "lblPageSize");
      this.lblPageSize.Name = "lblPageSize";
      this.toolTip.SetToolTip(this.lblPageSize, resources.GetString("lblPageSize.ToolTip"));
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.udRightMargin);
      this.groupBox1.Controls.Add(this.lblRightMargin);
      this.groupBox1.Controls.Add(this.udLeftMargin);
      this.groupBox1.Controls.Add(this.lblLeftMargin);
      this.groupBox1.Controls.Add(this.udBottomMargin);
      this.groupBox1.Controls.Add(this.lblBottomMargin);
      this.groupBox1.Controls.Add(this.udTopMargin);
      this.groupBox1.Controls.Add(this.lblTopMargin);
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // udRightMargin
      // 
      resources.ApplyResources(this.udRightMargin, "udRightMargin");
      this.udRightMargin.Maximum = new decimal(new int[] { -1, -1, -1, 0 });
      this.udRightMargin.Name = "udRightMargin";
      this.udRightMargin.SelectedUnit = ((PdfSharp.Drawing.XUnit)(resources.GetString("udRightMargin.SelectedUnit")));
      // 
      // lblRightMargin
      // 
      resources.ApplyResources(this.lblRightMargin, "lblRightMargin");
      this.lblRightMargin.Name = "lblRightMargin";
      this.toolTip.SetToolTip(this.lblRightMargin, resources.GetString("lblRightMargin.ToolTip"));
      // 
      // udLeftMargin
      // 
      resources.ApplyResources(this.udLeftMargin, "udLeftMargin");
      this.udLeftMargin.Maximum = new decimal(new int[] { -1, -1, -1, 0 });
      this.udLeftMargin.Name = "udLeftMargin";
      this.udLeftMargin.SelectedUnit = ((PdfSharp.Drawing.XUnit)(resources.GetString("udLeftMargin.SelectedUnit")));
      // 
      // lblLeftMargin
      // 
      resources.ApplyResources(this.lblLeftMargin, "lblLeftMargin");
      this.lblLeftMargin.Name = "lblLeftMargin";
      this.toolTip.SetToolTip(this.lblLeftMargin, resources.GetString("lblLeftMargin.ToolTip"));
      // 
      // udBottomMargin
      // 
      resources.ApplyResources(this.udBottomMargin, "udBottomMargin");
      this.udBottomMargin.Maximum = new decimal(new int[] { -1, -1, -1, 0 });
      this.udBottomMargin.Name = "udBottomMargin";
      this.udBottomMargin.SelectedUnit = ((PdfSharp.Drawing.XUnit)(resources.GetString("udBottomMargin.SelectedUnit")));
      // 
      // lblBottomMargin
      // 
      resources.ApplyResources(this.lblBottomMargin, "lblBottomMargin");
      this.lblBottomMargin.Name = "lblBottomMargin";
      this.toolTip.SetToolTip(this.lblBottomMargin, resources.GetString("lblBottomMargin.ToolTip"));
      // 
      // udTopMargin
      // 
      resources.ApplyResources(this.udTopMargin, "udTopMargin");
      this.udTopMargin.Maximum = new decimal(new int[] { -1, -1, -1, 0 });
      this.udTopMargin.Name = "udTopMargin";
      this.udTopMargin.SelectedUnit = ((PdfSharp.Drawing.XUnit)(resources.GetString("udTopMargin.SelectedUnit")));
      // 
      // lblTopMargin
      // 
      resources.ApplyResources(this.lblTopMargin, "lblTopMargin");
      this.lblTopMargin.Name = "lblTopMargin";
      this.toolTip.SetToolTip(this.lblTopMargin, resources.GetString("lblTopMargin.ToolTip"));
      // 
      // OptionsDialog
      // 
      this.AcceptButton = this.cmdOK;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.cmdCancel;
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.gbPage);
      this.Controls.Add(this.gbGraph);
      this.Controls.Add(this.pnlButtons);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "OptionsDialog";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.pnlButtons.ResumeLayout(false);
      this.pnlButtons.PerformLayout();
      this.gbGraph.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.udLegendWidth)).EndInit();
      this.gbPage.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.udRightMargin)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.udLeftMargin)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.udBottomMargin)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.udTopMargin)).EndInit();
      this.ResumeLayout(false);
    }

    /// <summary>
    /// Layout hierarchy: the buttons and the autosave checkbox sit in pnlButtons. The page combos
    /// and the example button sit in gbPage, the margins in groupBox1, and the fonts, colors and
    /// legend width in gbGraph.
    /// </summary>
    private System.Windows.Forms.Panel pnlButtons;
    private System.Windows.Forms.Button cmdOK;
    private System.Windows.Forms.Button cmdSave;
    private System.Windows.Forms.Button cmdCancel;
    private System.Windows.Forms.GroupBox gbGraph;
    private System.Windows.Forms.GroupBox gbPage;
    private System.Windows.Forms.Label lblPageOrientation;
    private System.Windows.Forms.Label lblPageSize;
    private alleNor.Common.UserControls.EnumComboBox cbPageSize;
    private alleNor.Common.UserControls.EnumComboBox cbPageOrientation;
    private System.Windows.Forms.GroupBox groupBox1;
    private Bildfpl.UserControls.XUnitNumericUpDown udRightMargin;
    private System.Windows.Forms.Label lblRightMargin;
    private Bildfpl.UserControls.XUnitNumericUpDown udLeftMargin;
    private System.Windows.Forms.Label lblLeftMargin;
    private Bildfpl.UserControls.XUnitNumericUpDown udBottomMargin;
    private System.Windows.Forms.Label lblBottomMargin;
    private Bildfpl.UserControls.XUnitNumericUpDown udTopMargin;
    private System.Windows.Forms.Label lblTopMargin;
    private System.Windows.Forms.CheckBox chkAutoSavePreferences;
    private Bildfpl.UserControls.XUnitNumericUpDown udLegendWidth;
    private System.Windows.Forms.FontDialog dlgFont;
    private alleNor.Common.UserControls.FontDialogButton btnTitleFont;
    private alleNor.Common.UserControls.FontDialogButton btnAxisFont;
    private alleNor.Common.UserControls.FontDialogButton btnLegendNameFont;
    private alleNor.Common.UserControls.FontDialogButton btnLegendAdditionalFont;
    private alleNor.Common.UserControls.ColorDialogButton btnAxisColor;
    private System.Windows.Forms.Label lblAxisLabelFont;
    private System.Windows.Forms.Label lblTitleFont;
    private System.Windows.Forms.Label lblLegendAdditionalFont;
    private System.Windows.Forms.Label lblLegendNameFont;
    private System.Windows.Forms.Label lblLegendWidth;
    private System.Windows.Forms.Label lblAxisColor;
    private System.Windows.Forms.Button btnCreateExample;
    private System.Windows.Forms.ToolTip toolTip;

    #endregion

  }
}
