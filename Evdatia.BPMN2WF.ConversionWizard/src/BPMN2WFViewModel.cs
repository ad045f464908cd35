/*
 * Holds the state of a four-step wizard that turns BPMN XML into a Windows Workflow designer
 * model, moved along by Next and Previous. Changes to the step, the file contents or ErrorText
 * raise PropertyChanged for every computed flag that depends on them, so bindings refresh even
 * though the getters store nothing. Conversion deserializes the BPMN text, builds the chosen
 * transformation and keeps the resulting WorkflowDesigner. The view is told to show, reload, clear
 * or close through PropertyChanged names that are not properties of this class. Failures end in
 * ErrorText, which turns every StepNActive flag false until Next or Previous clears it.
 */
using System;
using System.Activities.Presentation;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Evdatia.BPMN2WF.BPMN.Model;
using Evdatia.BPMN2WF.BPMN.Schemas;
using Evdatia.BPMN2WF.Transformation;
using Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings;
using Evdatia.BPMN2WF.Transformation.BPMN2TransformerMappings.Config;
using Evdatia.BPMN2WF.WF.Impl;
using Microsoft.Win32;

namespace Evdatia.BPMN2WF.ConversionWizard
{
  public class BPMN2WFViewModel : INotifyPropertyChanged
  {
    #region private Fields
    
    private string _bpmnFileName;
    private string _bpmnFileContent;
    private string _wf4FileContent;
    private WizardStep _currentStep;
    private bool _simplify = true;
    private bool _beautify = true;
    private WorkflowDesigner _workflowDesigner;
    private bool _closeMe;
    private Converter _currentTransformator;
    private string _mappingConfiguration;
    private string _mappingConfigurationFilename;
    private string _errorText;
    /// <summary>
    /// One path in the user's temp folder, shared by every instance and by BPMN2WFConverter.
    /// DoBeautify writes it, and the view reloads from it and finally saves the designer there.
    /// GetTempPath ends in a separator, so plain concatenation gives a file path.
    /// </summary>
    public static string xamlTempFile = Path.GetTempPath() + "bpmn2wf.temp";

    #endregion

    #region Properties

    public string BpmnFileName
    {
      get { return _bpmnFileName; }
      set { _bpmnFileName = value; NotifyPropertyChanged("BpmnFileName"); }
    }

    public string BpmnFileContent
    {
      get { return _bpmnFileContent; }
      set { _bpmnFileContent = value; NotifyPropertyChanged("BpmnFileContent");  NotifyPropertyChanged("NextEnabled");}
    }

    public string Wf4FileContent
    {
      get { return _wf4FileContent; }
      set { _wf4FileContent = value; NotifyPropertyChanged("Wf4FileContent");}
    }

    /// <summary>
    /// The setter raises every flag and text that is computed from the step. These have no fields
    /// of their own, so without it the bindings would keep their old values.
    /// </summary>
    public WizardStep CurrentStep
    {
      get { return _currentStep; }
      set
      {
        _currentStep = value; 
        NotifyPropertyChanged("CurrentStep");
        NotifyPropertyChanged("Step1Active");
        NotifyPropertyChanged("Step2Active");
        NotifyPropertyChanged("Step3Active");
        NotifyPropertyChanged("Step4Active");
        NotifyPropertyChanged("NextButtonText");
        NotifyPropertyChanged("ConversionText");        
        NotifyPropertyChanged("NextEnabled");
        NotifyPropertyChanged("PrevEnabled");
        NotifyPropertyChanged("PrevVisible");
      }
    }

    /// <summary>
    /// Like the other StepNActive flags, this is false while ErrorText holds a message, whatever
    /// the step.
    /// </summary>
    public bool Step1Active
    {
      get { return !ErrorActive && CurrentStep == WizardStep.ChooseBpmn; }
    }

    public bool Step2Active
    {
      get { return !ErrorActive && CurrentStep == WizardStep.ChooseProperties; }
    }

    /// <summary>
    /// True for both the preview and the finished step; NextButtonText and ConversionText tell the
    /// two apart.
    /// </summary>
    public bool Step3Active
    {
      get { return !ErrorActive && (CurrentStep == WizardStep.ConversionPreview || CurrentStep == WizardStep.ConversionFinished); }
    }

    /// <summary>
    /// Gates Next for each step. For example, on ChooseProperties with the configuration converter
    /// picked but no mapping file loaded it returns false, while with the simple converter picked
    /// it returns true. This guarantees that CurrentTransformator and MappingConfiguration are set
    /// before Next converts.
    /// </summary>
    public bool NextEnabled
    {
      get
      {
        switch (CurrentStep)
        {
          case WizardStep.ChooseBpmn:
            return !String.IsNullOrEmpty(BpmnFileContent);            
          case WizardStep.ChooseProperties:
            if (CurrentTransformator == null)
              return false;
            if (CurrentTransformator.FullName == typeof(BPMN2WFTransformationConfig).FullName)
            {
              //check if there is some configuration
              if (String.IsNullOrEmpty(MappingConfiguration))
                return false;
            }
            return true;
          case WizardStep.ConversionPreview:
            return true;
          case WizardStep.ConversionFinished:
            return true;
          default:
            return false;
        }
      }
    }

    public bool PrevEnabled
    {
      get
      {
        switch (CurrentStep)
        {
          case WizardStep.ChooseBpmn:
            return false;
          case WizardStep.ChooseProperties:
            return true;
          case WizardStep.ConversionPreview:
            return true;
          case WizardStep.ConversionFinished:
            return true;
          default:
            return false;
        }
      }
    }

    public bool PrevVisible
    {
      get { return CurrentStep != WizardStep.ChooseBpmn; }
    }

    /// <summary>
    /// Shows Finish when the next click closes the wizard: on the finished step, or on the preview
    /// when Beautify is off, because Next then calls DoFinish directly.
    /// </summary>
    public string NextButtonText
    {
      get
      {
        if (CurrentStep == WizardStep.ConversionFinished || (CurrentStep == WizardStep.ConversionPreview && !Beautify))
          return "Finish";
        else
          return "Next";
      }
    }

    public string ConversionText
    {
      get
      {
        if (CurrentStep == WizardStep.ConversionFinished || (CurrentStep == WizardStep.ConversionPreview && !Beautify))
          return "Conversion Finished";
        else
          return "Conversion Step 1. Click 'next' to finish conversion";
      }
    }

    /// <summary>
    /// Clears any error first so the step flags can turn true again, then acts on the step being
    /// left. On ChooseProperties the wizard moves to the preview even when DoConvert fails, and the
    /// message stays in ErrorText.
    /// </summary>
    public void Next()
    {
      if (ErrorActive)
        ErrorText = string.Empty;
      switch (CurrentStep)
      {
        case WizardStep.ChooseBpmn:
          CurrentStep = WizardStep.ChooseProperties;
          break;
        case WizardStep.ChooseProperties:
          DoConvert();
          CurrentStep = WizardStep.ConversionPreview;
          break;
        // With Beautify on, the beautified designer is shown on the finished step and a further
        // Next closes. With it off, DoFinish can raise CloseMe here before the step changes.
        case WizardStep.ConversionPreview:
          //do beautify
          if (Beautify) DoBeautify();
          else DoFinish();
          CurrentStep = WizardStep.ConversionFinished;
          break;
        case WizardStep.ConversionFinished:
          // close and return wizard
          DoFinish();
          break;
      }      
    }

    /// <summary>
    /// Flush writes the model into Text. A failure, including a missing designer after a failed
    /// conversion, is shown through ErrorText and the wizard stays open.
    /// </summary>
    private void DoFinish()
    {
      try
      {
        WorkflowDesigner.Flush();
        Wf4FileContent = WorkflowDesigner.Text;        
      }
      catch (Exception ex)
      {
        ErrorText = ex.Message;
        return;
      }

      CloseMe = true;
    }

    /// <summary>
    /// Works on the designer returned by WFBeautifier and hands it to the view only through the
    /// temp file: RefreshDesigner makes the view load that file and replace WorkflowDesigner. On
    /// failure the unbeautified designer stays in place and the message is shown.
    /// </summary>
    private void DoBeautify()
    {
      if (Beautify)
      {
        try
        {
          var beautifier = new WFBeautifier(WorkflowDesigner);
          WorkflowDesigner beautifiedDesigner = beautifier.Beautify();
          beautifiedDesigner.Save(xamlTempFile);
          NotifyPropertyChanged("RefreshDesigner");
        }
        catch (Exception ex)
        {
          ErrorText = ex.Message;
        }
      }
    }

    /// <summary>
    /// Goes back one step. On the first step it does nothing except clear an error.
    /// </summary>
    public void Previous()
    {
      if (ErrorActive)
        ErrorText = string.Empty;

      switch (CurrentStep)
      {
        case WizardStep.ChooseProperties:
          // Emptying the BPMN content turns NextEnabled off until another file is opened.
          BpmnFileContent = string.Empty;
          BpmnFileName = string.Empty;
          CurrentStep = WizardStep.ChooseBpmn;
          break;
        case WizardStep.ConversionPreview:
          NotifyPropertyChanged("CleanWorkflowDesigner");
          CurrentStep = WizardStep.ChooseProperties;
          break;
        case WizardStep.ConversionFinished:
          // Going back from the finished step clears the view and converts again from
          // BpmnFileContent, so the preview shows the unbeautified result.
          NotifyPropertyChanged("CleanWorkflowDesigner");
          DoConvert();
          CurrentStep = WizardStep.ConversionPreview;
          break;
      }
    }

    public bool Simplify
    {
      get { return _simplify; }
      set { _simplify = value; NotifyPropertyChanged("Simplify"); }
    }

    public bool Beautify
    {
      get { return _beautify; }
      set { _beautify = value; NotifyPropertyChanged("Beautify"); }
    } 
    /// <summary>
    /// Raises no change event. The view learns of a new designer only through LoadWorkflowDesigner
    /// or RefreshDesigner, and for RefreshDesigner the view itself sets this property.
    /// </summary>
    public WorkflowDesigner WorkflowDesigner
    {
      get { return _workflowDesigner; }
      set { _workflowDesigner = value; }
    }

    public bool CloseMe
    {
      get { return _closeMe; }
      set { _closeMe = value; NotifyPropertyChanged("CloseMe"); }
    }

    /// <summary>
    /// Builds a new list on each read. Entries are matched by FullName, which CreateTransformator
    /// resolves to a type, while Name is the display text.
    /// </summary>
    public List<Converter> TransformatorList
    {
      get
      {
        return new List<Converter>()
                 {
                   new Converter()
                     {
                       FullName = typeof (BPMN2WFTransformationsSimple).FullName,
                       Name = "Simple Converter"
                     },
                     new Converter()
                     {
                       FullName = typeof (BPMN2WFTransformationVNext).FullName,
                       Name = "Advanced Converter"
                     },
                     new Converter()
                     {
                       FullName = typeof (BPMN2WFTransformationConfig).FullName,
                       Name = "Conversion via Configuration File"
                     }
                 };
      }
    }

    public Converter CurrentTransformator
    {
      get { return _currentTransformator; }
      set
      {
        _currentTransformator = value;
        NotifyPropertyChanged("CurrentTransformator");
        NotifyPropertyChanged("ConfigurationTransformatorSelected");
        NotifyPropertyChanged("NextEnabled");
      }
    }

    /// <summary>
    /// True only for the configuration-file converter, the one case where a mapping file must be
    /// loaded before Next is enabled.
    /// </summary>
    public bool ConfigurationTransformatorSelected
    {
      get { return CurrentTransformator != null && CurrentTransformator.FullName == typeof(BPMN2WFTransformationConfig).FullName; }
    }

    public string MappingConfiguration
    {
      get { return _mappingConfiguration; }
      set { _mappingConfiguration = value; NotifyPropertyChanged("MappingConfiguration"); NotifyPropertyChanged("NextEnabled"); }
    }

    public string MappingConfigurationFilename
    {
      get { return _mappingConfigurationFilename; }
      set { _mappingConfigurationFilename = value; NotifyPropertyChanged("MappingConfigurationFilename"); }
    }

    public string ErrorText
    {
      get { return _errorText; }
      // Also refreshes ErrorActive and the step flags that read it.
      set { _errorText = value; NotifyPropertyChanged("ErrorText"); NotifyPropertyChanged("ErrorActive");NotifyPropertyChanged("Step1Active");
        NotifyPropertyChanged("Step2Active");
        NotifyPropertyChanged("Step3Active");
        NotifyPropertyChanged("Step4Active");
      }
    }

    public bool ErrorActive
    {
      get { return !String.IsNullOrEmpty(ErrorText); }
    }

    #endregion

    private void DoConvert()
    {
      try
      {
        // Converts the text loaded on the first step, using the options chosen on the second.
        var designer = Convert2Wf(BpmnFileContent);
        WorkflowDesigner = designer;
        // Tells the view to put the new designer's canvas and property inspector into its grid.
        NotifyPropertyChanged("LoadWorkflowDesigner");
      }
      catch (Exception ex)
      {
        // No designer of an earlier conversion is left to be finished.
        WorkflowDesigner = null;
        ErrorText = ex.Message;
      }
    }

    /// <summary>
    /// The content is handed to XmlSerializer as UTF-8 bytes, so any character is kept. Exceptions
    /// reach DoConvert, which shows them as ErrorText.
    /// </summary>
    private WorkflowDesigner Convert2Wf(string bpmnContent)
    {
      var encoder = new UTF8Encoding();
      byte[] data = encoder.GetBytes(bpmnContent);
      var serializer = new XmlSerializer(typeof(tDefinitions));
      var bpmn = (tDefinitions) serializer.Deserialize(new MemoryStream(data));
      // The transformation set follows CurrentTransformator, and Simplify is passed on as chosen
      // on the properties step.
      IBPMN2WF converter = BPMN2WFFactory.Create(CreateTransformator(), Simplify, bpmn);
      var factory = new BPMNFlowNodesBlockFactory();
      // The deserialized definitions feed both the factory call above and this block, which is
      // what Transform works on.
      BPMNFlowNodesBlock bpmnFlowNodesBlock = factory.CreateBPMNFlowNodesBlock(bpmn);
      IBPMN2WFResult wfResult = converter.Transform(bpmnFlowNodesBlock);
      // The result's Model must be a WorkflowDesigner; any other type fails the cast with an
      // InvalidCastException.
      return (WorkflowDesigner) wfResult.Model;
      
    }

    /// <summary>
    /// Needs CurrentTransformator to be set, which NextEnabled ensures before the ChooseProperties
    /// step converts.
    /// </summary>
    private IBPMN2WFTransformations CreateTransformator()
    {
      if (CurrentTransformator.FullName == typeof(BPMN2WFTransformationConfig).FullName)
      {
        var configuration = new XmlDocument();
        // With no resolver, external DTDs or entities that the mapping file refers to are not
        // fetched.
        configuration.XmlResolver = null;
        configuration.LoadXml(MappingConfiguration);
        // Called directly, so a broken mapping file's own message reaches ErrorText.
        return new BPMN2WFTransformationConfig(configuration);
      }
      
     // Takes the first loaded assembly that defines a type with the chosen full name. If none
     // does, transformator is null and CreateInstance throws. The type also needs a public
     // parameterless constructor.
     var transformator = AppDomain
        .CurrentDomain
        .GetAssemblies()
        .Select(a => a.GetType(CurrentTransformator.FullName))
        .FirstOrDefault(t => t != null);
      return (IBPMN2WFTransformations)Activator.CreateInstance(transformator);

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

    /// <summary>
    /// Declared in wizard order; Next and Previous move one member forward or back.
    /// </summary>
    public enum WizardStep
    {
      ChooseBpmn,ChooseProperties, ConversionPreview, ConversionFinished
    }
  }

  
}
