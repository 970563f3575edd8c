using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CommonControls.Configuration;
using CommunicationComponents.Configuration.CommonLicenseSettings;
using CommunicationComponents.Helpers;
using Xunit;

namespace QuadeLio.Tests.CommunicationComponents
{
    public class CommonLicenseHelperTests
    {
        private class LicenseSettings : CommonAppSettings, ICommonLicenseSettings
        {
            public ProtectionMode ProtMode { get; set; }
            public string ServerAddress { get; set; }
            public string RegisterTrialAddress { get; set; }
            public string ActivateTrialAddress { get; set; }
            public string ActivateNodelockedAddress { get; set; }
            public string TrialLicenseOrderNumber { get; set; }
            public string LicenseFolder { get; set; } = "License";
            public string TrialLicenseFolder { get; set; } = "Trial";
            public string LicenseFilename { get; set; } = "license.slk";
            public string TrialLicenseFilename { get; set; } = "trial.slk";

            public override string GetConfPath() => Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
        }

        private class Helper : CommonLicenseHelper
        {
            public readonly List<string> Messages = new List<string>();
            private readonly string workingFolderPath;

            public Helper(string workingFolderPath) : base(new LicenseSettings())
            {
                this.workingFolderPath = workingFolderPath;
            }

            public override string WorkingFolderPath => workingFolderPath;

            protected override void ShowDeliveryMessage(string message) => Messages.Add(message);
        }

        [Fact]
        public void DeliveredNodelockedLicenseIsWrittenAndTheOtherLicenseFilesAreRemoved()
        {
            string workingFolder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string licenseFolder = Path.Combine(workingFolder, "License");
            Directory.CreateDirectory(licenseFolder);
            File.WriteAllText(Path.Combine(licenseFolder, "old.slk"), "old");
            File.WriteAllText(Path.Combine(licenseFolder, "license.slk"), "previous");
            File.WriteAllText(Path.Combine(licenseFolder, "notes.txt"), "not a license");
            Helper helper = new Helper(workingFolder);

            helper.HandleNodelockedLicenseDelivered("DELIVERED LICENSE");

            Assert.Equal(new[] { "license.slk", "notes.txt" }, Directory.GetFiles(licenseFolder).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal("DELIVERED LICENSE", File.ReadAllText(Path.Combine(licenseFolder, "license.slk")));
            Assert.Single(helper.Messages);
        }
    }
}
