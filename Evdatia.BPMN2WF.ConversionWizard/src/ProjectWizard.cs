/*
 * A Visual Studio template wizard that shows the conversion dialog modally when a project is
 * created and hands the resulting workflow XAML to the template; its other hooks do nothing.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.VisualStudio.TemplateWizard;

namespace Evdatia.BPMN2WF.ConversionWizard
{
  public class ProjectWizard : IWizard
  {
    public void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams)
    {
      string workflowXaml;
      using (ChooseBPMNStep stepsForm = new ChooseBPMNStep())
      {
        stepsForm.ShowDialog();
        workflowXaml = stepsForm.WorkflowXamlContent;
      }
      // The template parameter $workflowXamlContent$ gets the string "empty" when the dialog was
      // cancelled or closed without a result.
      replacementsDictionary.Add("$workflowXamlContent$", string.IsNullOrEmpty(workflowXaml) ? "empty" : workflowXaml);
      
    }

    public void ProjectFinishedGenerating(Project project)
    {
    }

    public void ProjectItemFinishedGenerating(ProjectItem projectItem)
    {
    }

    public bool ShouldAddProjectItem(string filePath)
    {
      return true;
    }

    public void BeforeOpeningFile(ProjectItem projectItem)
    {
    }

    public void RunFinished()
    {
    }
  }
}
