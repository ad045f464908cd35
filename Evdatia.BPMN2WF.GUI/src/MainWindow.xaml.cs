/*
 * Runs the conversion wizard as a modal dialog and, when it reports success, rebuilds a
 * three-column grid with a new toolbox, a designer loaded from the converter's temporary XAML
 * file, and that designer's property inspector. The view model serves as DataContext and holds the
 * current designer, which Save writes to a file the user picks.
 */
using System;
using System.Activities.Presentation;
using System.Activities.Presentation.Toolbox;
using System.Windows;
using Evdatia.BPMN2WF.GUI.Designer;
using Microsoft.Win32;
using Evdatia.BPMN2WF.ConversionWizard;
using System.IO;
using System.Windows.Controls;
namespace Evdatia.BPMN2WF.GUI
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        private readonly ViewModel _viewModel;

        public MainWindow()
        {
            InitializeComponent();

            //DataContext
            _viewModel = new ViewModel();
            this.DataContext = _viewModel;
        }
        
        /// <summary>
        /// Cancel button clicked --> shutdown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Open save dialog to store workflow
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Save_Click(object sender, RoutedEventArgs e)
        {

            // The defaults offer Workflow4.xaml and limit the list to .xaml files.
            var dialog = new SaveFileDialog() { FileName = "Workflow4", DefaultExt = ".xaml", Filter = "Workflow documents (.xaml)|*.xaml" };
            var result = dialog.ShowDialog();
            // ShowDialog returns a nullable bool; only true saves, while cancel or close writes
            // nothing.
            if (result == true)
            {
                var fileName = dialog.FileName;
                _viewModel.WfDesigner.Save(fileName);
                MessageBox.Show("Workflow File saved." + Environment.NewLine + @"Filename: " + fileName, "Workflow saved");
            }
        }

        private void Open_Click(object sender, RoutedEventArgs e)
        {
            var wizardFrame = new WizardHost();
            wizardFrame.Owner = this;
            bool? result = wizardFrame.ShowDialog();
            // Only a true result rebuilds the designer; the wizard sets true only when it produced
            // XAML content.
            if (result.HasValue && result.Value == true)
            {
                LoadDesigner();
            }
        }

        private void LoadDesigner()
        {
            //Toolbox
            var toolboxControl = ToolboxUtils.CreateToolboxControl();

            // The views of an earlier workflow leave the grid before the new ones come in.
            DesignerGrid.Children.Clear();

            //Toolbox
            Grid.SetColumn(toolboxControl, 0);
            // Columns 0, 1 and 2 hold the toolbox, the designer canvas and the property inspector.
            DesignerGrid.Children.Add(toolboxControl);

            //Designer
            _viewModel.WfDesigner = WorkflowDesignerUtils.CreateWorkflowDesigner(BPMN2WFViewModel.xamlTempFile);
            // The designer is loaded from the static BPMN2WFViewModel.xamlTempFile path, not from
            // the wizard's XamlTempFilename property.
            var designerView = _viewModel.WfDesigner.View;
            Grid.SetColumn(designerView, 1);
            DesignerGrid.Children.Add(designerView);

            //Property
            var propertyView = _viewModel.WfDesigner.PropertyInspectorView;
            Grid.SetColumn(propertyView, 2);
            DesignerGrid.Children.Add(propertyView);

            // The flag is set only after all three views are in the grid.
            _viewModel.DesignerVisible = true;
        }

    }
}
