/*
 * Loads one row of the RequestType table by its typed ID or by its key. Both loads go through one
 * shared lookup that copies the key and the ID back, so the two always match the same row.
 */
using System;
using System.Data;
using Welririx.Core;
using Welririx.Core.Prt;

namespace Welririx.Billing
{
  /// <summary>
  /// A request type: its key, and RequestType, the ID that a user types.
  /// </summary>
  public class RequestTypeComponent
  {
    public long RequestTypeKey { get; set; }
    public string RequestType { get; set; }

    public RequestTypeComponent()
    {
      RequestType=NullDefault.StringDefault;
    }

    public Result LoadByID()
    {
      return Load("ID", RequestType);
    }

    public Result LoadByKey()
    {
      return Load("RequestTypeKey", RequestTypeKey.ToString());
    }

    private Result Load(string p_sColumn, string p_sValue)
    {
      DataRow l_objRow=Tables.Find("RequestType", p_sColumn, p_sValue);

      if(l_objRow==null)
      {
        // On a miss neither property changes, and the severity is NoDataFound rather than Error.
        return new Result(this, 0, ResultSeverity.NoDataFound, "No request type with "+p_sColumn+" "+p_sValue);
      }
      RequestTypeKey=Convert.ToInt64(l_objRow["RequestTypeKey"]);
      RequestType=Convert.ToString(l_objRow["ID"]);
      return Result.Success;
    }
  }
}
