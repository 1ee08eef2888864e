/*
 * Tests the static galnera_debug logger against fixed files under c:\temp: one setting file
 * switches logging, and one message file receives the text. xUnit runs the constructor before each
 * test. It moves into a fresh temporary working directory, resets db_switch by reflection and
 * captures the console. Each test then writes the setting file, calls show or showline, and checks
 * the message file or the console.
 */
using System;
using System.IO;
using System.Reflection;
using db;
using Xunit;

public class galnera_debug_tests
{
    const string message_file = @"c:\temp\galnera_debug_message.txt";
    const string setting_file = @"c:\temp\galnera_debug_setting.txt";
    const string hint = @"Please create the folder 'c:\temp\' dleedebug.";
    StringWriter console = new StringWriter();

    public galnera_debug_tests()
    {
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        Directory.SetCurrentDirectory(dir);
        // Without this reset, the on or off state fixed by an earlier test's first call would
        // carry over into later tests.
        typeof(galnera_debug).GetField("db_switch", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, -1);
        Console.SetOut(console);
    }

    [Fact]
    public void logs_with_no_setting_file_and_prints_hint()
    {
        galnera_debug.show("first ");
        galnera_debug.showline("line");

        Assert.Equal(hint + Environment.NewLine, console.ToString());
        Assert.Equal("first line\r\n", File.ReadAllText(message_file));
    }

    [Theory]
    [InlineData("")]
    [InlineData("0")]
    public void setting_off_at_first_call_stays_off(string setting)
    {
        // An empty or "0" setting at the first call turns logging off, and the later "1" is
        // ignored.
        File.WriteAllText(setting_file, setting);
        galnera_debug.show("a");
        File.WriteAllText(setting_file, "1");
        galnera_debug.show("b");

        Assert.False(File.Exists(message_file));
    }

    [Fact]
    public void setting_on_follows_each_edit()
    {
        File.WriteAllText(setting_file, "1");
        galnera_debug.show("a");
        File.WriteAllText(setting_file, "0");
        galnera_debug.show("b");
        // Once logging is on, each call rereads the setting, and only "0" suppresses output, so
        // "c" is still logged.
        File.WriteAllText(setting_file, "x");
        galnera_debug.show("c");

        Assert.Equal("ac", File.ReadAllText(message_file));
    }

    [Fact]
    public void unwritable_message_file_prints_hint_and_does_not_throw()
    {
        File.WriteAllText(setting_file, "1");
        // A folder at the message file's path makes the write fail.
        Directory.CreateDirectory(message_file);

        galnera_debug.show("a");

        Assert.Equal(hint + Environment.NewLine, console.ToString());
    }
}
