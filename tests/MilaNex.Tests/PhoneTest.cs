using System.IO;
using Android.App;
using MilaNex;
using Xunit;

// The app keeps its personal folder in HOME and some state in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MilaNex.Tests
{
    /// <summary>Each test gets a fresh personal folder and drives the app as the device does.</summary>
    public abstract class PhoneTest
    {
        protected readonly string Data = Directory.CreateTempSubdirectory("milanex").FullName;
        protected readonly string StartScreen;
        readonly Host phone;

        protected PhoneTest()
        {
            phone = new Host(typeof(MainActivity).Assembly, Data);
            StartScreen = phone.Start();
        }

        /// <summary>Runs the commands one by one and returns the last screen.</summary>
        protected string Run(params string[] commands)
        {
            string screen = null;
            foreach (var command in commands)
            {
                screen = phone.Run(command);
            }
            return screen;
        }

        protected string Personal(string file)
        {
            return Path.Combine(Data, "Documents", file);
        }
    }
}
