/*
 * A fixed-size Windows Forms dialog that hosts the WPF BPMN2WFConverter in an ElementHost filling
 * panelDesigner. It copies the converter's WorkflowXamlContent into its own property whenever that
 * changes, and disposes itself when the converter raises CloseMe.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Forms.Integration;

namespace Evdatia.BPMN2WF.ConversionWizard
{
  public partial class ChooseBPMNStep : System.Windows.Forms.Form
  {
    #region private Fields

    private readonly ElementHost _ctrlHost;
    private readonly BPMN2WFConverter _bpmn2WFConverter;

    #endregion
    #region Properties

    public string BpmnFileContent { get; set; }
    public string WorkflowXamlContent { get; set; }

    #endregion



    public ChooseBPMNStep()
    {
      InitializeComponent();
      FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      _ctrlHost = new ElementHost
      {
        Dock = System.Windows.Forms.DockStyle.Fill 
      };

      panelDesigner.Controls.Add(_ctrlHost);

      _bpmn2WFConverter = new BPMN2WFConverter();
      _bpmn2WFConverter.PropertyChanged += _bpmn2WFConverter_PropertyChanged;

      _ctrlHost.Child = _bpmn2WFConverter;
    }

    private void _bpmn2WFConverter_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "WorkflowXamlContent")
      {
        WorkflowXamlContent = _bpmn2WFConverter.WorkflowXamlContent;
      }
      // The converter sets WorkflowXamlContent before CloseMe, so the value is copied before the
      // form is disposed.
      if (e.PropertyName == "CloseMe")
      {
        if(_bpmn2WFConverter.CloseMe)
          Dispose();
      }
    }
  }
}
