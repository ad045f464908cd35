// Compile-time stand-in for Visual Studio's template wizard interface; Visual Studio hands in the
// real one when it runs a project wizard.
using System.Collections.Generic;
using EnvDTE;

namespace Microsoft.VisualStudio.TemplateWizard
{
    public enum WizardRunKind
    {
        AsNewItem,
        AsMultiProject,
        AsNewProject
    }

    public interface IWizard
    {
        void RunStarted(object automationObject, Dictionary<string, string> replacementsDictionary, WizardRunKind runKind, object[] customParams);

        void ProjectFinishedGenerating(Project project);

        void ProjectItemFinishedGenerating(ProjectItem projectItem);

        bool ShouldAddProjectItem(string filePath);

        void BeforeOpeningFile(ProjectItem projectItem);

        void RunFinished();
    }
}
