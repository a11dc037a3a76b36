// Stand-in for the Welririx framework's core (Welririx.Core and its Business, Prt and View parts),
// which is not here: only the members that the Billing screen calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace Welririx.Core
{
  public enum ResultSeverity { Success, NoDataFound, Error }

  public class Result
  {
    public static readonly Result Success=new Result(null, 0, ResultSeverity.Success, "");
    public readonly long Code;
    public readonly ResultSeverity Severity;
    public readonly string Message;

    public Result(object p_objSource, long p_lCode, ResultSeverity p_eSeverity, string p_sMessage)
    {
      Code=p_lCode;
      Severity=p_eSeverity;
      Message=p_sMessage;
    }

    public bool IsSuccess { get { return Severity!=ResultSeverity.Error; } }
    public bool IsNoDataFound { get { return Severity==ResultSeverity.NoDataFound; } }

    /// <summary>
    /// Keeps the worse of the two.
    /// </summary>
    public static Result operator+(Result p_objLeft, Result p_objRight)
    {
      return p_objRight.Severity>p_objLeft.Severity ? p_objRight : p_objLeft;
    }

    public override string ToString()
    {
      return Severity+" "+Code+" "+Message;
    }
  }

  public static class NullDefault
  {
    public const bool BoolDefault=false;
    public const string StringDefault="";
  }

  public static class Converter
  {
    public static string CastToString(object p_objValue)
    {
      return p_objValue==null ? NullDefault.StringDefault : p_objValue.ToString();
    }
  }
}

namespace Welririx.Core.Business
{
  /// <summary>
  /// An applet's components under their IDs, each created from its moniker (its full type name).
  /// </summary>
  public class CompList:Dictionary<string, object>
  {
    public void Add(string p_sMoniker, string p_sID)
    {
      this[p_sID]=Activator.CreateInstance(Type.GetType(p_sMoniker, true));
    }

    public object GetByID(string p_sID)
    {
      object l_objComponent;
      TryGetValue(p_sID, out l_objComponent);
      return l_objComponent;
    }
  }
}

namespace Welririx.Core.Prt
{
  /// <summary>
  /// The tables, read once from App_Data/Data.xml beside the running assembly.
  /// </summary>
  public static class Tables
  {
    public static readonly DataSet Data=Read();

    public static string AppDataPath(string p_sFile)
    {
      return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", p_sFile);
    }

    private static DataSet Read()
    {
      DataSet l_objData=new DataSet();
      l_objData.ReadXml(AppDataPath("Data.xml"), XmlReadMode.InferTypedSchema);
      return l_objData;
    }

    /// <summary>
    /// The first row of the table whose column holds the value, compared in code; null when none.
    /// </summary>
    public static DataRow Find(string p_sTable, string p_sColumn, string p_sValue)
    {
      foreach(DataRow l_objRow in Data.Tables[p_sTable].Rows)
      {
        if(Convert.ToString(l_objRow[p_sColumn])==p_sValue)
        {
          return l_objRow;
        }
      }
      return null;
    }

    public static void Write()
    {
      Data.WriteXml(AppDataPath("Data.xml"));
    }
  }
}

namespace Welririx.Core.View
{
  public enum PageValidationMode { SinglePostback }
}
