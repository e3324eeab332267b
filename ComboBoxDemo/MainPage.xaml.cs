/*
 * Loads one Osoba, the list of Pohlavi and the current user name through a single
 * AdresarDomainContext. The Osoba becomes the page's DataContext, the Pohlavi entities become the
 * combo box items and the user name becomes the first button's caption. The context's IsBusy event
 * hides the main panel and shows the load indicator while a load or submit runs. The second button
 * repeats all three loads, and the first button submits pending changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using System.ServiceModel.DomainServices.Client;
using ComboBoxDemo.Web;
using Telerik.Windows.Controls;
using Telerik.ReportViewer.Silverlight;
using System.Threading;

namespace ComboBoxDemo
{
    public partial class MainPage : UserControl
    {
        /// <summary>
        /// Shared by every load and by SubmitChanges, so the entities shown on the page are the
        /// ones whose changes get submitted.
        /// </summary>
        AdresarDomainContext domainContext = new AdresarDomainContext();
        int activeOperationCount = 0;

        public MainPage()
        {
            InitializeComponent();
            // Subscribed before StartLoadData, so busy changes caused by the first loads reach the
            // handler.
            domainContext.IsBusy += new EventHandler<IsBusyEventArgs>(domainContext_IsBusy);
            StartLoadData();
        }

        private void StartLoadData()
        {
            // The three loads are started without waiting for each other; each callback fills its
            // own target when its reply arrives.
            domainContext.Load(domainContext.GetOsobaByIdQuery(), OsobaLoadedCallback, null);

            domainContext.Load<Pohlavi>(domainContext.GetPohlavisQuery(), ol =>
            {
                cbPohlavi.ItemsSource = ol.Entities;
            }, null);

            domainContext.Load<MyUser>(domainContext.GetUserNameQuery(), ol =>
            {
                radButton1.Content = ol.Entities.FirstOrDefault().UserName;
            }, null);
        }

        private void domainContext_IsBusy(object sender, IsBusyEventArgs e)
        {
            loadIndicator.IsBusy = e.IsBusy;

            if (e.IsBusy)
            {
                mainPanel.Opacity = 0.0;
            }
            else
            {
                mainPanel.Opacity = 100.0;
            }
        }



        private void io_Completed(object sender, EventArgs e)
        {
            radButton1.Content = (sender as InvokeOperation<string>).Value;
        }

        private void OsobaLoadedCallback(LoadOperation<Osoba> loadOperation)
        {
            // Takes the first Osoba returned, or null if none came back; the page's bindings read
            // from this object.
            DataContext = loadOperation.Entities.FirstOrDefault();
        }

        void TestBusyIndicator()
        {
            Interlocked.Decrement(ref activeOperationCount);
            
            if (activeOperationCount == 0)
            {
                loadIndicator.IsBusy = false;
            }
        }

        private void radButton1_Click(object sender, RoutedEventArgs e)
        {
            var person = DataContext as Osoba;
            // Reads the Pohlavi through the Osoba's association, which is looked up among Pohlavi
            // entities loaded into the same context.
            MessageBox.Show(person.Pohlavi.Nazev);
            domainContext.SubmitChanges();
        }

        private void radButton2_Click(object sender, RoutedEventArgs e)
        {
            StartLoadData();
        }
    }
}
