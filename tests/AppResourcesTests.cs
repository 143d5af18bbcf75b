/*
 * Checks that every literal FindResource key in the source code-behind files names a
 * Button-targeted Style declared directly in App.xaml's Application.Resources.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace OneDC_Updater.Tests
{
    public class AppResourcesTests
    {
        [Fact]
        public void Every_FindResource_key_is_a_Button_style_in_App_xaml()
        {
            DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
            // Walks up from the test output folder to the first ancestor holding src/App.xaml;
            // reaching the root leaves dir null, so the next FullName access throws.
            while (!File.Exists(Path.Combine(dir.FullName, "src", "App.xaml")))
            {
                dir = dir.Parent;
            }
            string src = Path.Combine(dir.FullName, "src");

            XNamespace wpf = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            XElement resources = XDocument.Load(Path.Combine(src, "App.xaml")).Root.Element(wpf + "Application.Resources");
            var button_styles = resources.Elements(wpf + "Style")
                .Where(style => (string)style.Attribute("TargetType") == "Button")
                .Select(style => (string)style.Attribute(x + "Key"))
                .ToList();

            // Only calls written exactly as FindResource("key") match; computed keys or added
            // spaces are not seen.
            var keys = Directory.GetFiles(src, "*.xaml.cs")
                .SelectMany(file => Regex.Matches(File.ReadAllText(file), "FindResource\\(\"([^\"]+)\"\\)"))
                .Select(match => match.Groups[1].Value)
                .Distinct()
                .ToList();

            // Keeps the test from passing vacuously when the regex matches nothing.
            Assert.NotEmpty(keys);
            Assert.All(keys, key => Assert.Contains(key, button_styles));
        }
    }
}
