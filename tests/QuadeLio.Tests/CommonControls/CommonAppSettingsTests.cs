/*
 * Checks that a CommonAppSettings subclass starts from its DefaultValue attributes, writes its
 * properties on Save to the file GetConfPath names, and that a fresh instance reads them back.
 * Properties marked DoNotSave or SkipThis are neither written nor restored.
 */
using System;
using System.ComponentModel;
using System.IO;
using CommonControls.Configuration;
using Xunit;

namespace QuadeLio.Tests.CommonControls
{
    public class CommonAppSettingsTests
    {
        public enum Mode { First, Second }

        private class TestSettings : CommonAppSettings
        {
            /// <summary>
            /// Static so the test can set it before any instance is built, since the second
            /// instance already holds the saved values right after its constructor.
            /// </summary>
            public static string Path;

            [DefaultValue("server")] public string Address { get; set; }
            [DefaultValue(3)] public int Count { get; set; }
            [DefaultValue(Mode.First)] public Mode Choice { get; set; }
            [DoNotSave] public string NotSaved { get; set; }
            [SkipThis] public string Skipped { get; set; }

            public override string GetConfPath() => Path;
        }

        [Fact]
        public void SavedPropertiesLoadBackWithAttributesHonouredAndDefaultsForMissingKeys()
        {
            // A new GUID-named folder means no file exists yet, so the first instance can only
            // show its attribute defaults.
            TestSettings.Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid().ToString("N"), "configuration.xml");

            var first = new TestSettings();
            Assert.Equal("server", first.Address);
            Assert.Equal(3, first.Count);

            first.Address = "localhost";
            first.Count = 7;
            first.Choice = Mode.Second;
            first.NotSaved = "kept in memory";
            first.Skipped = "kept in memory";
            first.Save();

            var second = new TestSettings();
            Assert.Equal("localhost", second.Address);
            Assert.Equal(7, second.Count);
            Assert.Equal(Mode.Second, second.Choice);
            // Null rather than the first instance's values: these two were kept out of the file,
            // as the text checks below confirm.
            Assert.Null(second.NotSaved);
            Assert.Null(second.Skipped);

            string text = File.ReadAllText(TestSettings.Path);
            Assert.DoesNotContain("NotSaved", text);
            Assert.DoesNotContain("Skipped", text);
        }
    }
}
