/*
 * Hosts the conversion wizard control in a dialog window and closes it when the wizard raises
 * PropertyChanged for CloseMe, exposing the XAML content and temporary file path the wizard
 * produced.
 */
using System.Windows;
using System.Windows.Controls;

namespace Evdatia.BPMN2WF.GUI
{
    /// <summary>
    /// Interaction logic for WizardHost.xaml
    /// </summary>
    public partial class WizardHost : Window
    {
        private readonly Evdatia.BPMN2WF.ConversionWizard.BPMN2WFConverter _converterWizard;
        
        public string XamlFileContent { get; set; }
        public string XamlTempFilename { get; set; }
        
        public WizardHost()
        {
            InitializeComponent();
            _converterWizard = new ConversionWizard.BPMN2WFConverter();
            _converterWizard.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(_converterWizard_PropertyChanged);
            HostingGrid.Children.Add(_converterWizard);
        }

        void _converterWizard_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Other property names are ignored. Setting DialogResult closes the modal window; it
            // is true only for non-empty content, so null or empty XAML gives false and the caller
            // loads nothing.
            if (e.PropertyName == "CloseMe")
            {
                XamlFileContent = _converterWizard.WorkflowXamlContent;
                XamlTempFilename = _converterWizard.WorkflowXamlTempFile;
                DialogResult = !string.IsNullOrEmpty(XamlFileContent);
            }
        }
    }
}
