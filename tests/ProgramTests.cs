/*
 * Inspects the built WPF exe with Mono.Cecil instead of running it. Methods are looked up by type
 * and name, their IL is searched for instructions with exact operand text, and the compiled
 * resources are read for each page's baml. One test traces startup to the main window, and the
 * other traces each button handler to the window it creates and shows.
 */
using System.Linq;
using System.Resources;
using Mono.Cecil;
using Mono.Cecil.Cil;
using Xunit;

// WPF does not run on Linux, so these tests read the built Panels_WPF.exe instead of starting it.
public class ProgramTests
{
    /// <summary>
    /// The path is relative, so the exe must be in the test run's working directory.
    /// </summary>
    static readonly ModuleDefinition Exe = ModuleDefinition.ReadModule("Panels_WPF.exe");

    /// <summary>
    /// Single throws if the name is missing or overloaded, so each name must match exactly one
    /// method.
    /// </summary>
    static MethodDefinition Method(string type, string name) =>
        Exe.GetType(type).Methods.Single(m => m.Name == name);

    /// <summary>
    /// Operands are compared by their Cecil text, so expected strings need full signatures such as
    /// "System.Void T::M()".
    /// </summary>
    static bool Has(MethodDefinition method, OpCode op, string operand) =>
        method.Body.Instructions.Any(i => i.OpCode == op && i.Operand?.ToString() == operand);

    // The window's constructor must run InitializeComponent, and that must load the page
    // that the markup compiler put into the exe's resources.
    static void AssertLoadsPage(string type, string page)
    {
        Assert.True(Has(Method(type, ".ctor"), OpCodes.Call, $"System.Void {type}::InitializeComponent()"));
        Assert.True(Has(Method(type, "InitializeComponent"), OpCodes.Ldstr, $"/Panels_WPF;component/{page}.xaml"));
        var resources = (EmbeddedResource)Exe.Resources.Single(r => r.Name == "Panels_WPF.g.resources");
        var keys = new ResourceReader(resources.GetResourceStream()).GetEnumerator();
        // The flag is OR-ed across every key, so any single match makes the assertion pass.
        var found = false;
        while (keys.MoveNext()) found |= (string)keys.Key == $"{page}.baml";
        Assert.True(found, $"{page}.baml is not in the exe");
    }

    [Fact]
    public void StartOpensMainWindow()
    {
        Assert.Equal(Method("Panels_WPF.App", "Main"), Exe.EntryPoint);
        Assert.True(Has(Method("Panels_WPF.App", "InitializeComponent"), OpCodes.Ldstr, "MainWindow.xaml"));
        AssertLoadsPage("Panels_WPF.MainWindow", "mainwindow");
    }

    [Theory]
    [InlineData("Hi_Click", "Panels_WPF.DockPanel", "dockpanel")]
    [InlineData("u_Click", "Panels_WPF.Wrapapnel", "wrapapnel")]
    public void ButtonOpensWindow(string handler, string window, string page)
    {
        // The Click handler has to be referenced from this explicitly implemented connector
        // method.
        var connect = Method("Panels_WPF.MainWindow", "System.Windows.Markup.IComponentConnector.Connect");
        Assert.True(Has(connect, OpCodes.Ldftn, $"System.Void Panels_WPF.MainWindow::{handler}(System.Object,System.Windows.RoutedEventArgs)"));
        var click = Method("Panels_WPF.MainWindow", handler);
        Assert.True(Has(click, OpCodes.Newobj, $"System.Void {window}::.ctor()"));
        Assert.True(Has(click, OpCodes.Callvirt, "System.Void System.Windows.Window::Show()"));
        AssertLoadsPage(window, page);
    }
}
