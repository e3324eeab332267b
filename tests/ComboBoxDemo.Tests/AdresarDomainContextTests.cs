/*
 * Runs the client context against a live Site, with a fresh server over the seeded database and a
 * Pump installed on the test thread in each test. Operations start through the context, and
 * Pump.Until runs their posted completions on that thread until the awaited operation is done, so
 * assertions see settled entity sets.
 */
namespace ComboBoxDemo.Tests
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.ServiceModel.DomainServices.Client;
    using ComboBoxDemo.Web;
    using Xunit;

    /// <summary>The client library against the server, as the program joins them.</summary>
    public class AdresarDomainContextTests
    {
        [Fact]
        public void QueriesFillTheEntitySetsOnceAndResolveTheGender()
        {
            using (Site site = new Site())
            {
                // Created before the context so the operations' completions are posted to this
                // Pump and run only inside Until.
                Pump pump = new Pump();
                AdresarDomainContext context = new AdresarDomainContext(site.Service(null));
                LoadOperation<Pohlavi> pohlavis = context.Load(context.GetPohlavisQuery(), null, null);
                LoadOperation<Osoba> osobas = context.Load(context.GetOsobasQuery(), null, null);
                pump.Until(() => pohlavis.IsComplete && osobas.IsComplete);
                Osoba jan = context.Osobas.Single(o => o.Jmeno == "Jan");
                Assert.Equal(new[] { "muz", "zena" }, context.Pohlavis.Select(p => p.Nazev));
                Assert.Equal(new[] { "Jan", "Eva", "Petr" }, context.Osobas.Select(o => o.Jmeno));
                // Jan has Pohlavi_ID 1, so the navigation property resolves to the muz instance
                // already loaded, not a copy.
                Assert.Same(context.Pohlavis.First(), jan.Pohlavi);

                // Setting the navigation property writes the key back: the last gender is zena
                // with ID 2, and null clears the key to null.
                jan.Pohlavi = context.Pohlavis.Last();
                Assert.Equal(2, jan.Pohlavi_ID);
                jan.Pohlavi = null;
                Assert.Null(jan.Pohlavi_ID);

                // A second load of the same query merges by key into the tracked set, so the count
                // stays 3 and Jan comes back as the same object.
                osobas = context.Load(context.GetOsobasQuery(), null, null);
                pump.Until(() => osobas.IsComplete);
                Assert.Equal(3, context.Osobas.Count);
                Assert.Same(jan, osobas.Entities.First());
            }
        }

        [Fact]
        public void GetOsobaByIdGivesPersonTwoToASignedInUserOnly()
        {
            using (Site site = new Site())
            {
                Pump pump = new Pump();
                // The user name travels in the address's user-info part, as Site.Service builds
                // it.
                AdresarDomainContext signedIn = new AdresarDomainContext(site.Service("pepa"));
                LoadOperation<Osoba> load = signedIn.Load(signedIn.GetOsobaByIdQuery(), null, null);
                pump.Until(() => load.IsComplete);
                Assert.Equal("Eva", load.Entities.Single(o => o.ID == 2).Jmeno);

                AdresarDomainContext anonymous = new AdresarDomainContext(site.Service(null));
                string error = null;
                // The callback reads the error without marking it handled, so after it runs the
                // completion rethrows it as DomainOperationException out of Until, with error
                // already set.
                anonymous.Load(anonymous.GetOsobaByIdQuery(), o => error = o.Error.Message, null);
                Assert.Throws<DomainOperationException>(() => pump.Until(() => error != null));
                Assert.Equal("Access to operation 'GetOsobaById' was denied.", error);
            }
        }

        [Fact]
        public void GetUserNameGivesTheSignedInUser()
        {
            using (Site site = new Site())
            {
                Pump pump = new Pump();
                AdresarDomainContext context = new AdresarDomainContext(site.Service("pepa"));
                LoadOperation<MyUser> load = context.Load(context.GetUserNameQuery(), null, null);
                pump.Until(() => load.IsComplete);
                Assert.Equal("pepa", context.MyUsers.Single().UserName);
            }
        }

        [Fact]
        public void SubmitChangesStoresAddedEditedAndRemovedPersons()
        {
            using (Site site = new Site())
            {
                Pump pump = new Pump();
                AdresarDomainContext context = new AdresarDomainContext(site.Service(null));
                LoadOperation<Osoba> load = context.Load(context.GetOsobasQuery(), null, null);
                pump.Until(() => load.IsComplete);
                // One add, one edit and one removal go into a single change set; Karel's gender is
                // set by key alone, since no Pohlavi were loaded here.
                Osoba karel = new Osoba { Jmeno = "Karel", Pohlavi_ID = 1 };
                context.Osobas.Add(karel);
                context.Osobas.Single(o => o.Jmeno == "Jan").Jmeno = "Jan Novák";
                context.Osobas.Remove(context.Osobas.Single(o => o.Jmeno == "Petr"));
                // Both calls throw at once: the empty name fails the entity's validation and
                // leaves Karel's name as it was, and the MyUsers set accepts no adds.
                Assert.Throws<ValidationException>(() => karel.Jmeno = string.Empty);
                Assert.Throws<NotSupportedException>(() => context.MyUsers.Add(new MyUser()));

                SubmitOperation submit = context.SubmitChanges();
                pump.Until(() => submit.IsComplete);
                // The server-generated key reaches the local entity when the submit completes.
                Assert.Equal(4, karel.ID);

                // A second context on the same server shows what was stored: Petr gone, Jan
                // renamed and Karel last.
                AdresarDomainContext other = new AdresarDomainContext(site.Service(null));
                load = other.Load(other.GetOsobasQuery(), null, null);
                pump.Until(() => load.IsComplete);
                Assert.Equal(new[] { "Jan Novák", "Eva", "Karel" }, other.Osobas.Select(o => o.Jmeno));
            }
        }

        [Fact]
        public void CommitChangesAnswersTrue()
        {
            using (Site site = new Site())
            {
                Pump pump = new Pump();
                AdresarDomainContext context = new AdresarDomainContext(site.Service(null));
                InvokeOperation<bool> commit = context.CommitChanges();
                pump.Until(() => commit.IsComplete);
                Assert.True(commit.Value);
            }
        }

        [Fact]
        public void IsBusyFiresAroundALoad()
        {
            using (Site site = new Site())
            {
                Pump pump = new Pump();
                AdresarDomainContext context = new AdresarDomainContext(site.Service(null));
                List<bool> busy = new List<bool>();
                // The event fires true synchronously when Load starts, and false only when the
                // completion runs inside Until.
                context.IsBusy += (sender, e) => busy.Add(e.IsBusy);
                LoadOperation<Pohlavi> load = context.Load(context.GetPohlavisQuery(), null, null);
                Assert.Equal(new[] { true }, busy);
                pump.Until(() => load.IsComplete);
                Assert.Equal(new[] { true, false }, busy);
            }
        }
    }
}
