// Stand-in for the Welririx web framework and its application server, which are not here: what the
// Billing screen calls, and a console host in place of the server.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.Hosting;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Prt;
using Welririx.Core.View;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;

namespace Welririx.UI.Web
{
  public class Page : System.Web.UI.Page
  {
    public readonly List<object> Commands=new List<object>();

    public void AddCommand(object p_objCommand)
    {
      Commands.Add(p_objCommand);
    }
  }

  public abstract class VisualApplet
  {
    public readonly CompList CompList=new CompList();
    public readonly Page Page=new Page();
    public PageValidationMode PageValidationMode;
    public bool IsClean;
    public string TabTitle;
    public string ViewPage;

    protected string PagePath { get { return "~"; } }
    protected abstract string PageUrl { get; }

    protected virtual Result SetDefaultValues() { return Result.Success; }
    protected virtual Result InitialLoad() { return Result.Success; }
    public virtual Result InitView() { return Result.Success; }
    protected virtual void CleanUpStateSettings() { }

    protected Result SetViewPage(string p_sUrl)
    {
      ViewPage=p_sUrl;
      return Result.Success;
    }

    protected Result SetViewTabTitle(string p_sTitle)
    {
      TabTitle=p_sTitle;
      return Result.Success;
    }

    /// <summary>
    /// Stands in for the child applet's screen: prints its moniker and the values passed to it, and
    /// hands the next input line back as the choice (no value when input has ended).
    /// </summary>
    protected Result CallChildApplet(string p_sMoniker, EventDelegate p_objCallback, params object[] p_objValues)
    {
      Console.WriteLine(p_sMoniker+": "+string.Join(", ", p_objValues));
      string l_sChoice=Console.ReadLine();
      return l_sChoice==null ? p_objCallback() : p_objCallback(l_sChoice);
    }

    /// <summary>
    /// Creates the applet named by its moniker and starts it, as the framework does.
    /// </summary>
    public static Result Open(string p_sMoniker, out VisualApplet p_objApplet)
    {
      p_objApplet=(VisualApplet)Activator.CreateInstance(Type.GetType(p_sMoniker, true));
      Result l_Result=p_objApplet.SetDefaultValues();
      l_Result+=p_objApplet.InitialLoad();
      if(l_Result.IsSuccess)
      {
        l_Result+=p_objApplet.InitView();
      }
      return l_Result;
    }

    public void Close()
    {
      CleanUpStateSettings();
    }
  }
}

namespace Welririx.UI.Web.Controls
{
  public class EditBox : System.Web.UI.WebControls.TextBox { }
  public class NavigationBar : System.Web.UI.WebControls.Panel { }
  public class GroupArea : System.Web.UI.WebControls.Panel { }

  public class CmdSetValidationMsg
  {
    private readonly string m_sText;

    public CmdSetValidationMsg(string p_sControlID, string p_sMessage)
    {
      m_sText="SetValidationMsg "+p_sControlID+": "+p_sMessage;
    }

    public override string ToString()
    {
      return m_sText;
    }
  }
}

namespace Welririx.UI.Web.Events
{
  public delegate Result EventDelegate(params object[] p_objArgs);
}

namespace Welririx.Web
{
  public class StringTable
  {
    private readonly Dictionary<string, string> m_objStrings=new Dictionary<string, string>();

    public StringTable(string p_sPath)
    {
      foreach(string l_sLine in File.ReadAllLines(p_sPath))
      {
        int l_iAt=l_sLine.IndexOf('=');
        m_objStrings[l_sLine.Substring(0, l_iAt)]=l_sLine.Substring(l_iAt+1);
      }
    }

    public string LoadLocalString(string p_sID)
    {
      string l_sText;
      m_objStrings.TryGetValue(p_sID, out l_sText);
      return l_sText;
    }

    public Result LoadLocalString(ref string p_sText, object p_objCaller, string p_sID)
    {
      return m_objStrings.TryGetValue(p_sID, out p_sText) ? Result.Success
        : new Result(p_objCaller, 0, ResultSeverity.Error, "No local string "+p_sID);
    }
  }

  public static class ServerApplication
  {
    public static readonly StringTable Strings=new StringTable(Tables.AppDataPath("Strings.txt"));

    public static void LogEntry(string p_sSource, Result p_objResult)
    {
      Console.Error.WriteLine(p_sSource+": "+p_objResult);
    }
  }

  /// <summary>
  /// Opens the applet named by args[0], renders its view page, then calls the handler that each
  /// input line names, printing its result and the page's commands.
  /// </summary>
  public class Host : MarshalByRefObject
  {
    public static void Main(string[] p_sArgs)
    {
      VisualApplet l_objApplet;
      Result l_Result=VisualApplet.Open(p_sArgs[0], out l_objApplet);

      Console.WriteLine(l_objApplet.TabTitle);
      Console.WriteLine(l_objApplet.ViewPage);
      Console.WriteLine(l_Result);
      if(l_objApplet.ViewPage!=null)
      {
        string l_sAppDir=Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
        Host l_objHost=(Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", l_sAppDir);
        l_objHost.Render(l_objApplet.ViewPage.TrimStart('~', '/'), Console.Out);
        Console.WriteLine();
      }

      string l_sLine;
      while((l_sLine=Console.ReadLine())!=null)
      {
        Console.WriteLine(l_sLine+": "+l_objApplet.GetType().GetMethod(l_sLine).Invoke(l_objApplet, null));
        foreach(object l_objCommand in l_objApplet.Page.Commands)
        {
          Console.WriteLine(l_objCommand);
        }
        l_objApplet.Page.Commands.Clear();
      }
      l_objApplet.Close();
    }

    public void Render(string p_sPage, TextWriter p_objOutput)
    {
      HttpRuntime.ProcessRequest(new SimpleWorkerRequest(p_sPage, "", p_objOutput));
    }
  }
}
