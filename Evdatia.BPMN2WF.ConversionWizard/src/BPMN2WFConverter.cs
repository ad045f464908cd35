/*
 * Hosts the conversion wizard's WPF view. Button handlers read the chosen BPMN and mapping files
 * into BPMN2WFViewModel and call its Next and Previous. The view model raises the PropertyChanged
 * names LoadWorkflowDesigner, RefreshDesigner, CleanWorkflowDesigner and CloseMe, which are turned
 * here into changes of DesignerGrid or into closing. On close, the finished workflow is saved to
 * the shared temp file and its text is copied to WorkflowXamlContent before this control raises
 * its own CloseMe, which the hosting form listens for.
 */
using System;
using System.Activities.Core.Presentation;
using System.Activities.Presentation;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings;
using Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings.Config;
using Evdatia.BPMN2WF.WF.Impl;
using Microsoft.Win32;
using Binding = System.Windows.Data.Binding;

namespace Evdatia.BPMN2WF.ConversionWizard
{
  /// <summary>
  /// Interaction logic for BPMN2WFConverter.xaml
  /// </summary>
  public partial class BPMN2WFConverter : UserControl, INotifyPropertyChanged
  {
    /// <summary>
    /// Also set as DataContext, so the XAML bindings and these handlers share one state.
    /// </summary>
    private readonly BPMN2WFViewModel _viewModel;
    private string _workflowXamlContent;
    private string _workflowXamlTempFile;
    private bool _closeMe;


    /// <summary>
    /// Set before CloseMe on each close path, so a listener has the result before closing; it is an
    /// empty string on cancel or when there is no designer.
    /// </summary>
    public string WorkflowXamlContent
    {
      get { return _workflowXamlContent; }
      set { _workflowXamlContent = value; NotifyPropertyChanged("WorkflowXamlContent");}
    }

    public string WorkflowXamlTempFile
    {
      get { return _workflowXamlTempFile; }
      set { _workflowXamlTempFile = value; NotifyPropertyChanged("WorkflowXamlTempFile"); }
    }

    public bool CloseMe
    {
      get { return _closeMe; }
      set { _closeMe = value; NotifyPropertyChanged("CloseMe"); }
    }

    public BPMN2WFConverter()
    {
      InitializeComponent();
      _viewModel = new BPMN2WFViewModel();
      _viewModel.PropertyChanged += _viewModel_PropertyChanged;
      DataContext = _viewModel;

      // Registers the designers of the built-in activities, which the WorkflowDesigner needs to
      // draw the converted workflows.
      new DesignerMetadata().Register();
    }

    /// <summary>
    /// The view model raises these names as commands rather than as property changes. Each name
    /// maps to an action on DesignerGrid or to closing.
    /// </summary>
    void _viewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      if (e.PropertyName == "CleanWorkflowDesigner")
      {
        CleanWorkflowDesigner();
      }

      if (e.PropertyName == "LoadWorkflowDesigner")
      {
        LoadDesigner(DesignerGrid,_viewModel.WorkflowDesigner);
      }

      if (e.PropertyName == "RefreshDesigner")
      {
        // The old views are removed first. DoBeautify saved its designer to the temp file, so it
        // is reloaded from there and stored back into the view model, and later steps then flush
        // and save the beautified one.
        CleanWorkflowDesigner();
        var designer = new WorkflowDesigner();
        designer.Load(BPMN2WFViewModel.xamlTempFile);
        _viewModel.WorkflowDesigner = designer;
        LoadDesigner(DesignerGrid, _viewModel.WorkflowDesigner);
      }
      if (e.PropertyName == "CloseMe")
      {
        if (_viewModel.CloseMe)
        {
          if (_viewModel.WorkflowDesigner == null)
          {
            WorkflowXamlContent = string.Empty;
            WorkflowXamlTempFile = string.Empty;
          }
          else
          {
            WorkflowXamlTempFile = BPMN2WFViewModel.xamlTempFile;
            // The designer is written to the temp file before WorkflowXamlContent is set, so the
            // path published above already holds the final workflow. The content itself is the
            // text that DoFinish took from the designer.
            _viewModel.WorkflowDesigner.Save(BPMN2WFViewModel.xamlTempFile);
            WorkflowXamlContent = _viewModel.Wf4FileContent;
          }
          CloseMe = true;
        }
      }
    }

    /// <summary>
    /// Removes the current designer's two views from the grid but keeps the designer itself.
    /// Without this, a reload would leave the old views next to the new ones. Does nothing while no
    /// conversion has produced a designer.
    /// </summary>
    private void CleanWorkflowDesigner()
    {
      if (_viewModel.WorkflowDesigner != null)
      {
        WorkflowXamlContent = string.Empty;
        WorkflowXamlTempFile = String.Empty;
        DesignerGrid.Children.Remove(_viewModel.WorkflowDesigner.View);
        DesignerGrid.Children.Remove(_viewModel.WorkflowDesigner.PropertyInspectorView); 
      }
    }

    /// <summary>
    /// Puts the canvas in column 0 and the property inspector in column 1. Grid.SetColumn only
    /// takes effect when the panel passed in is a Grid.
    /// </summary>
    private void LoadDesigner(Panel grid, WorkflowDesigner wfDesigner)
    {

      UIElement wfView = wfDesigner.View;
      System.Windows.Controls.Grid.SetColumn(wfView, 0);
      grid.Children.Add(wfView);
      UIElement wfProperties = wfDesigner.PropertyInspectorView;
      System.Windows.Controls.Grid.SetColumn(wfProperties, 1);
      grid.Children.Add(wfProperties);
    }

    private void BtnOpenBpmn_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      try
      {
        var fileDialog = new OpenFileDialog();
        fileDialog.Filter = "BPMN Project File (*.bpmn)|*.bpmn";
        if (fileDialog.ShowDialog() == true)
        {
          string filename = fileDialog.FileName;
          // The name is set first. The content setter also refreshes NextEnabled, which enables
          // Next on the first step.
          _viewModel.BpmnFileName = filename;
          using (var file = File.OpenRead(filename))
          {
            var reader = new StreamReader(file);
            _viewModel.BpmnFileContent = reader.ReadToEnd();
          }
        }
      }
      catch (Exception ex)
      {
        // Errors from the dialog or the read only show their message here; nothing is rethrown.
        _viewModel.ErrorText = ex.Message;
      }
    }

    private void BtnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
    {

      // Cancel empties the result before raising CloseMe, so the hosting form reads an empty
      // workflow.
      WorkflowXamlContent = string.Empty;
      WorkflowXamlTempFile = String.Empty;      
      CloseMe = true;
    }

    private void BtnPrev_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      _viewModel.Previous();
    }

    private void BtnNext_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      _viewModel.Next();
    }

    private void BtnOpenMapping_Click(object sender, System.Windows.RoutedEventArgs e)
    {
      try
      {
        var fileDialog = new OpenFileDialog();
        fileDialog.Filter = "Conversion Mapping File (*.xml)|*.xml";
        if (fileDialog.ShowDialog() == true)
        {
          string filename = fileDialog.FileName;
          _viewModel.MappingConfigurationFilename = filename;
          using (var file = File.OpenRead(filename))
          {
            var reader = new StreamReader(file);
            // Feeds NextEnabled on the ChooseProperties step, which needs this text when the
            // configuration converter is chosen. The text is parsed only at conversion.
            _viewModel.MappingConfiguration = reader.ReadToEnd();
          }
        }
      }
      catch (Exception ex)
      {
        _viewModel.ErrorText = ex.Message;
      }
    }

    #region INotifyPropertyChanged Members
    public event PropertyChangedEventHandler PropertyChanged;
    private void NotifyPropertyChanged(string info)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(info));
      }
    }
    #endregion

  }
}
