// The one short example of the galnelio client library: it signs in to the platform service
// (the stand-in, stubs/PlatformService), saves an entity record and reads it back, installs an
// app and lists the domain's apps, and prints what came back. The service address is the first
// argument; without one it is the stand-in's own setting, http://127.0.0.1:5790.
using System;
using System.Linq;
using System.Threading.Tasks;
using alnevan.galnelio.app;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.entity;
using SaveResult = alnevan.galnelio.service.save.SaveResult;
using alnevan.galnelio.session;

namespace GalnelioExample
{
    public static class Program
    {
        /// <summary>
        /// Each step awaits its reply before the next starts. A failed step prints its errors and
        /// Main returns 1, so the exit code is 0 only when every step succeeded.
        /// </summary>
        public static async Task<int> Main(string[] args)
        {
            var serviceUrl = args.Length > 0 ? args[0] : "http://127.0.0.1:5790";

            // Reply hands the controller a callback that completes the awaited task with whatever
            // result the controller passes it.
            var signIn = await Reply<DataResult<SignInResult>>(h => SessionController.SignIn(
                new SignInRequest(serviceUrl, Guid.Empty.ToString(), "", "example.user", "secret", "en") { ServiceVersion = 2 }, r => h(r)));
            if (!Succeeded("Sign-in", signIn))
            {
                return 1;
            }
            // First() throws InvalidOperationException if the sign-in result lists no domain. The
            // first domain is the one put into the session that both controllers receive through
            // settings.
            var domain = signIn.Result.Domains.First();
            Console.WriteLine($"Signed in as {signIn.Result.Session.Username}; domain {domain.Label} ({domain.Key}) at {domain.ServiceUri}");
            var settings = new ControllerSettings(new SessionInstance(signIn.Result.Session, domain, null));

            var entities = new EntityController(settings, new ControllerState());
            var note = new Entity("Example.Note");
            note.SetValue("Note.Title", EntityAttributeDataType.Text, "First note");
            note.SetValue("Note.Pages", EntityAttributeDataType.Integer, 3);
            var saved = await Reply<SaveResult>(h => entities.SaveEntity(note, null, r => h(r)));
            if (!Succeeded("Save", saved))
            {
                return 1;
            }
            // The first entity in the saved set is taken as the new note; an empty set makes
            // First() throw.
            var id = saved.EntitySet.Entities.First().Key.Id;
            var read = await Reply<DataResult<Entity>>(h => entities.GetEntity("Example.Note", id, r => h(r)));
            // A read that reports no errors can still return no entity, and that also counts as
            // failure here.
            if (!Succeeded("Read", read) || read.Result == null)
            {
                return 1;
            }
            Console.WriteLine($"Saved and read back {read.Result.EntityDef} {read.Result.Key.Id}: " +
                string.Join(", ", read.Result.Attributes.Select(a => $"{a.Name} = {a.Value}")));

            var apps = new AppController(settings, new ControllerState());
            var install = new InstallAppsRequest { SkipVersionChecks = true };
            install.Apps.Add(new App { Name = "Example", Label = "Example app" });
            // The list is requested only after the install reply arrives. Both results are checked
            // together, so a failed install still lets the list request run before Main returns 1.
            var installed = await Reply<Result>(h => apps.InstallApps(install, r => h(r)));
            var listed = await Reply<DataResult<System.Collections.Generic.List<AppInfo>>>(h => apps.GetAllDomainApps(new AppInfoRequest(), r => h(r)));
            if (!Succeeded("Install", installed) || !Succeeded("App list", listed))
            {
                return 1;
            }
            Console.WriteLine("Domain apps: " + string.Join(", ", listed.Result.Select(a => $"{a.Name} ({a.Label})")));
            return 0;
        }

        /// <summary>Waits for the reply a callback-style controller call hands its handler.</summary>
        private static Task<T> Reply<T>(Action<Action<T>> send)
        {
            // RunContinuationsAsynchronously keeps the code after the await from running inline on
            // the thread that calls TrySetResult inside the controller's callback.
            var reply = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            // TrySetResult keeps only the first reply; a handler called again is ignored instead
            // of throwing.
            send(r => reply.TrySetResult(r));
            // If no reply comes within 30 seconds, WaitAsync throws TimeoutException. Nothing
            // catches it, so Main ends with that exception instead of waiting forever.
            return reply.Task.WaitAsync(TimeSpan.FromSeconds(30));
        }

        private static bool Succeeded(string step, Result result)
        {
            // Every error is printed with its step name, for example "Save failed: " followed by
            // caption and detail. The success flag comes from CompletedWithoutErrors, not from
            // whether this list was empty.
            foreach (var error in result.Errors)
            {
                Console.WriteLine($"{step} failed: {error.Caption} {error.Detail}");
            }
            return result.CompletedWithoutErrors;
        }
    }
}
