/*
 * Keeps owner account setups in the CreateNewOwnerAccountSetup table, where each row pairs a setup
 * key with a request type key. LoadByKey finds the row for the current key and then fills the held
 * request type from that row. Add appends a row under a new key and saves the whole data set.
 */
using System;
using System.Data;
using Welririx.Core;
using Welririx.Core.Prt;

namespace Welririx.Billing
{
  public class CreateNewOwnerAccountSetup:ICreateNewOwnerAccountSetup
  {
    private const string m_TABLE="CreateNewOwnerAccountSetup";
    private const string m_KEY="CreateNewOwnerAccountSetupKey";
    private readonly RequestTypeComponent m_objInitialReadingRequestType=new RequestTypeComponent();

    public long CreateNewOwnerAccountSetupKey { get; set; }

    public RequestTypeComponent InitialReadingRequestType { get { return m_objInitialReadingRequestType; } }

    public Result LoadByKey()
    {
      DataRow l_objRow=Tables.Find(m_TABLE, m_KEY, CreateNewOwnerAccountSetupKey.ToString());

      if(l_objRow==null)
      {
        // NoDataFound still counts as IsSuccess, so callers must check IsNoDataFound; the request
        // type keeps its earlier values.
        return new Result(this, 0, ResultSeverity.NoDataFound, "No setup "+CreateNewOwnerAccountSetupKey);
      }
      m_objInitialReadingRequestType.RequestTypeKey=Convert.ToInt64(l_objRow["RequestTypeKey"]);
      return m_objInitialReadingRequestType.LoadByKey();
    }

    /// <summary>
    /// Adds a setup under the next free key with the request type's key, and writes the tables back.
    /// </summary>
    public Result Add()
    {
      DataTable l_objTable=Tables.Data.Tables[m_TABLE];
      long l_lKey=0;

      foreach(DataRow l_objRow in l_objTable.Rows)
      {
        // Keys 1, 2 and 5 give a new key of 6, and an empty table gives 1.
        l_lKey=Math.Max(l_lKey, Convert.ToInt64(l_objRow[m_KEY]));
      }
      CreateNewOwnerAccountSetupKey=l_lKey+1;
      // Values go in by column position, so the key must be the table's first column and the
      // request type key its second.
      l_objTable.Rows.Add(CreateNewOwnerAccountSetupKey, m_objInitialReadingRequestType.RequestTypeKey);
      Tables.Write();
      return Result.Success;
    }
  }
}
