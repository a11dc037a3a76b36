/*
 * Drives the page for creating an owner account setup record through one business component kept
 * in CompList. SetDefaultValues registers that component under an ID, and InitView, the save
 * handler and the request type handlers each fetch it again by that ID. InitView loads the record
 * with key 1000 before it points the view at the page. Saving settles the initial reading request
 * type before Add runs, and the lookup child applet writes the chosen type back through
 * OnSelectRequestType.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Prt;
using Welririx.Core.View;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.Web;

namespace Welririx.Billing
{
  public class CreateOwnerAccountSetupMainApplet:VisualApplet
  {
    private const string m_CREATENEWOWNERACCOUNTSETUPMoniker="Welririx.Billing.CreateNewOwnerAccountSetup";
    private const string m_CREATENEWOWNERACCOUNTSETUP="CreateNewOwnerAccountSetup";
    private const string m_CREATENEWOWNERACCOUNTSETUPPage="/CreateOwnerAccountSetupMain.aspx";
    private const string m_REQUESTTYPELookApplet="Welririx.CRM.RequestTypeLookupApplet";

    /// <summary>
    /// Codes for this applet's own errors: NULLComponent when the component lookup yields no
    /// ICreateNewOwnerAccountSetup, and FAILEDOperation when the save could not resolve a request
    /// type.
    /// </summary>
    public struct ResultCodesApplet
    {
      public static long NULLComponent=0;
      public static long FAILEDOperation=1;
    }

    protected override string PageUrl
    {
      get
      {
        return PagePath+m_CREATENEWOWNERACCOUNTSETUPPage;
      }
    }

    protected override Result SetDefaultValues()
    {
      Result l_objResult=Result.Success;

      l_objResult+=base.SetDefaultValues();
      // The lookups by m_CREATENEWOWNERACCOUNTSETUP in the other methods rely on this
      // registration; a missing or non-matching component takes their NULLComponent branches.
      CompList.Add(m_CREATENEWOWNERACCOUNTSETUPMoniker, m_CREATENEWOWNERACCOUNTSETUP);
      PageValidationMode=PageValidationMode.SinglePostback; 

      return l_objResult;
    }

    protected override void CleanUpStateSettings()
    {
      base.CleanUpStateSettings();
    }

    public override Result InitView()
    {
      Result l_Result=Result.Success;
      ICreateNewOwnerAccountSetup l_objCreateNewOwnerAccountSetup=CompList.GetByID(
        m_CREATENEWOWNERACCOUNTSETUP) as ICreateNewOwnerAccountSetup;

      if(l_objCreateNewOwnerAccountSetup!=null)
      {
        // Every InitView sets the same key, 1000, before LoadByKey, so the view always opens on
        // that record.
        l_objCreateNewOwnerAccountSetup.CreateNewOwnerAccountSetupKey=1000;
        l_Result+=l_objCreateNewOwnerAccountSetup.LoadByKey();
      }
      else
      {
        l_Result+=new Result(this, ResultCodesApplet.NULLComponent,
          ResultSeverity.Error, "CreateNewOwnerAccountSetup component is null in InitView");
      }

      // The view page is set only when the component was found and its load succeeded; otherwise
      // the error result goes back without a page.
      if(l_Result.IsSuccess)
      {
        l_Result+=SetViewPage(PageUrl);
      }

      return l_Result;
    }

    protected override Result InitialLoad()
    {
      Result l_Result=Result.Success;

      l_Result+=base.InitialLoad();
      l_Result+=this.SetViewTabTitle("Create New Owner Account Setup");
      return l_Result;
    }

    public Result OnClickSaveOwnerAccountSetup()
    {
      Result l_Result=Result.Success;
      ICreateNewOwnerAccountSetup l_oCreateSetup=CompList.GetByID(
        m_CREATENEWOWNERACCOUNTSETUP) as ICreateNewOwnerAccountSetup;

      if(l_oCreateSetup!=null)
      {
        // Stays false unless the request type is empty or a typed one is found by LoadByID, so an
        // unknown type never calls Add.
        bool l_bDoSave=NullDefault.BoolDefault;
        
        // An empty request type is saved with key 1.
        if(l_oCreateSetup.InitialReadingRequestType.RequestType==NullDefault.StringDefault)
        {
          l_oCreateSetup.InitialReadingRequestType.RequestTypeKey=1;
          l_bDoSave=true;
        }
        else
        {
          Result l_oResult=Result.Success;
          
          l_oResult+=l_oCreateSetup.InitialReadingRequestType.LoadByID();
          // With no matching row, the message is attached to ebRequestType and l_bDoSave stays
          // false. Any other outcome sets it true, but a failing result still blocks Add at the
          // IsSuccess check below.
          if(l_oResult.IsNoDataFound)
          {
            l_oResult+=SetControlValidationMessage("ebRequestType", "INVALIDInitialReadingRequestType");
          }
          else
          {
            l_bDoSave=true;
          }
          l_Result+=l_oResult;
        }
  
        // Add needs both a successful result and a settled request type; a failed lookup appends a
        // localized FAILEDOperation error instead.
        if(l_Result.IsSuccess)
        { 
          if (l_bDoSave)
          {
            l_Result+=l_oCreateSetup.Add();
          }
        }
        else
        {
          l_Result+=new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, 
            ServerApplication.Strings.LoadLocalString("CreateOwnerAccountSetupMainApplet_OnClickSaveOwnerAccountSetupUnabletoLoadRequestType"));
        }
      }
      else
      {
        l_Result+=new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, 
          ServerApplication.Strings.LoadLocalString("CreateOwnerAccountSetupMainApplet_OnClickSaveOwnerAccountSetupNullComponent"));
      }

      // A failure with code 2005 is logged and then replaced by the result of setting the
      // validation message, so the caller sees that outcome instead of the original error.
      if(!l_Result.IsSuccess && l_Result.Code==2005)
      {
        ServerApplication.LogEntry("OnClickSaveOwnerAccountSetup", l_Result);
        l_Result=SetControlValidationMessage("ebRequestType", "INVALIDInitialReadingRequestType");
      }
        
      if(l_Result.IsSuccess)
      {
        // The applet is marked clean only after a successful save.
        IsClean=true;
      }
      return l_Result;
    }

    public Result OnRequestTypePopup()
    {
      Result l_Result=Result.Success;
      ICreateNewOwnerAccountSetup l_objCreateNewOwnerAccountSetup=CompList.GetByID(
        m_CREATENEWOWNERACCOUNTSETUP) as ICreateNewOwnerAccountSetup;
        
      if(l_objCreateNewOwnerAccountSetup!=null)
      {
        // The current request type text goes to the lookup applet, and OnSelectRequestType is
        // registered as the callback for the user's choice.
        l_Result+=CallChildApplet(m_REQUESTTYPELookApplet, new EventDelegate(OnSelectRequestType), l_objCreateNewOwnerAccountSetup.InitialReadingRequestType.RequestType);
      }
      else
      {
        l_Result+=new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, 
          ServerApplication.Strings.LoadLocalString("CreateOwnerAccountSetupMainApplet_OnRequestTypePopupNullComponent"));
      }
      return l_Result;
    }

    public Result OnSelectRequestType(params object[] p_objRequestType)
    {
      Result l_Result=Result.Success;

      // A null or empty argument array leaves the component unchanged and returns success; only
      // the first element is used, converted with CastToString.
      if(p_objRequestType!=null && p_objRequestType.Length>0)
      {
        ICreateNewOwnerAccountSetup l_objCreateNewOwnerAccountSetup=CompList.GetByID(
          m_CREATENEWOWNERACCOUNTSETUP) as ICreateNewOwnerAccountSetup;
          
        if(l_objCreateNewOwnerAccountSetup!=null)
        {
          l_objCreateNewOwnerAccountSetup.InitialReadingRequestType.RequestType=
            Welririx.Core.Converter.CastToString(p_objRequestType[0]);
        }
        else
        {
          l_Result+=new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error,
            ServerApplication.Strings.LoadLocalString("CreateOwnerAccountSetupMainApplet_OnSelectRequestTypeNullComponent"));
        }
      }
      return l_Result;
    }

    private Result SetControlValidationMessage(string p_sControlID, string p_sMsgID)
    {
      Result l_Result=Result.Success;
      string sErrorMsg=p_sMsgID;
        
      // With no string table, the message ID itself stays as the text. The command is queued only
      // if loading succeeded and the text is non-empty.
      if(ServerApplication.Strings != null)
      {
        l_Result+=ServerApplication.Strings.LoadLocalString(ref sErrorMsg, this, p_sMsgID);
      }

      if(l_Result.IsSuccess && sErrorMsg!=null && sErrorMsg.Length>0)
      {
        Page.AddCommand(new Welririx.UI.Web.Controls.CmdSetValidationMsg(p_sControlID, sErrorMsg));
      }
      
      return l_Result;
      
    }
  }
}
