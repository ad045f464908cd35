/*
 * Holds the workflow designer and whether it is shown, for binding, and raises PropertyChanged
 * with the property's name on every set.
 */
using System.Activities.Presentation;
using System.ComponentModel;

namespace Evdatia.BPMN2WF.GUI
{
    /// <summary>
    /// State of the main window: the designer of the converted workflow and whether it is shown.
    /// </summary>
    public class ViewModel : INotifyPropertyChanged
    {
        private WorkflowDesigner _wfDesigner;
        private bool _designerVisible;

        public WorkflowDesigner WfDesigner
        {
            get { return _wfDesigner; }
            // The event is raised even when the new value equals the old one.
            set { _wfDesigner = value; NotifyPropertyChanged("WfDesigner"); }
        }

        public bool DesignerVisible
        {
            get { return _designerVisible; }
            set { _designerVisible = value; NotifyPropertyChanged("DesignerVisible"); }
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(string info)
        {
            // With no subscribers the event is null, so this check avoids a
            // NullReferenceException.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }
        #endregion
    }
}
