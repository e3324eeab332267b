/*
 * Extends the domain context with an IsBusy event that reports when loading or submitting starts
 * or stops. Each Load call hooks the context's own PropertyChanged, and the handler turns changes
 * of IsLoading and IsSubmitting into IsBusyEventArgs carrying true or false.
 */
namespace ComboBoxDemo.Web {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ServiceModel.DomainServices.Client;
    using System.ServiceModel.DomainServices.Client.ApplicationServices;

    public sealed partial class AdresarDomainContext : DomainContext {
        public event EventHandler<IsBusyEventArgs> IsBusy;

        public override LoadOperation Load(EntityQuery query, LoadBehavior loadBehavior, Action<LoadOperation> callback, object userState)
        {

            // Removing before adding keeps exactly one subscription however many loads run, so
            // each property change raises IsBusy only once.
            this.PropertyChanged -= AdresarDomainContext_PropertyChanged;
            this.PropertyChanged += AdresarDomainContext_PropertyChanged;
            return base.Load(query, loadBehavior, callback, userState);
        }

        void AdresarDomainContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Each flag is checked on its own, so when a load and a submit overlap, whichever
            // finishes first raises false while the other is still running.
            if ((e.PropertyName == "IsLoading" && this.IsLoading) || (e.PropertyName == "IsSubmitting" && this.IsSubmitting))
            {
                if (this.IsBusy != null)
                {
                    this.IsBusy(this, new IsBusyEventArgs(true));
                }
            }
            else if ((e.PropertyName == "IsLoading" && !this.IsLoading) || (e.PropertyName == "IsSubmitting" && !this.IsSubmitting))
            {
                if (this.IsBusy != null)
                {
                    this.IsBusy(this, new IsBusyEventArgs(false));
                }
            }
        }

    }

    /// <summary>
    /// Carries the single busy flag to IsBusy subscribers.
    /// </summary>
    public class IsBusyEventArgs : EventArgs
    {
        private bool _isBusy;

        public IsBusyEventArgs(bool isBusy)
        {
            this.IsBusy = isBusy;
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set { _isBusy = value; }
        }
    }
}
