/*
 * Drives the owner account setup applet through the console host. Open starts the applet by
 * moniker, Pick feeds input as the lookup's choice, and the facts check the rendered screen, the
 * chosen request type and the rows that saving adds. All tests share the static Tables data set,
 * so row counts are taken just before each action.
 */
using System;
using System.Data;
using System.IO;
using Welririx.Billing;
using Welririx.Core.Prt;
using Welririx.UI.Web;
using Welririx.Web;
using Xunit;

// These use the console, so they stay in one class.
public class ScreenTests
{
  private const string m_MONIKER="Welririx.Billing.CreateOwnerAccountSetupMainApplet";
  private readonly StringWriter m_objOutput=new StringWriter();
  private readonly DataTable m_objSetups=Tables.Data.Tables["CreateNewOwnerAccountSetup"];

  public ScreenTests()
  {
    // xUnit builds a new instance for each test, so each test captures its own output.
    Console.SetOut(m_objOutput);
  }

  private CreateOwnerAccountSetupMainApplet Open()
  {
    VisualApplet l_objApplet;
    Assert.True(VisualApplet.Open(m_MONIKER, out l_objApplet).IsSuccess);
    return (CreateOwnerAccountSetupMainApplet)l_objApplet;
  }

  private static void Pick(CreateOwnerAccountSetupMainApplet p_objApplet, string p_sInput)
  {
    // A line such as MOVEIN is handed to the lookup as the choice, while empty input ends at once
    // and the callback gets no value.
    Console.SetIn(new StringReader(p_sInput));
    Assert.True(p_objApplet.OnRequestTypePopup().IsSuccess);
  }

  private long LastRequestTypeKey()
  {
    // Add appends rows, so the last row is the setup that was just saved.
    return Convert.ToInt64(m_objSetups.Rows[m_objSetups.Rows.Count-1]["RequestTypeKey"]);
  }

  [Fact]
  public void OpenShowsTheScreen()
  {
    Console.SetIn(new StringReader(""));
    Host.Main(new[] { m_MONIKER });
    string l_sOutput=m_objOutput.ToString();
    Assert.StartsWith("Create New Owner Account Setup\n~/CreateOwnerAccountSetupMain.aspx\nSuccess", l_sOutput);
    Assert.Contains("id=\"navBar\"", l_sOutput);
    Assert.Contains("id=\"GroupArea1\"", l_sOutput);
    Assert.Contains("name=\"ebRequestType\"", l_sOutput);
  }

  [Fact]
  public void LookupSetsTheRequestType()
  {
    CreateOwnerAccountSetupMainApplet l_objApplet=Open();
    Pick(l_objApplet, "MOVEIN\n");
    // Input has ended, so the second lookup gets no choice. The output shows the lookup was given
    // MOVEIN, and the type stays MOVEIN.
    Pick(l_objApplet, "");
    Assert.EndsWith("Applet: INITIAL\nWelririx.CRM.RequestTypeLookupApplet: MOVEIN\n", m_objOutput.ToString());
    Assert.Equal("MOVEIN", ((ICreateNewOwnerAccountSetup)l_objApplet.CompList.GetByID(
      "CreateNewOwnerAccountSetup")).InitialReadingRequestType.RequestType);
  }

  [Fact]
  public void SaveAddsTheSetup()
  {
    CreateOwnerAccountSetupMainApplet l_objApplet=Open();
    int l_iRows=m_objSetups.Rows.Count;
    Pick(l_objApplet, "MOVEIN\n");
    Assert.True(l_objApplet.OnClickSaveOwnerAccountSetup().IsSuccess);
    Assert.True(l_objApplet.IsClean);
    Assert.Equal(l_iRows+1, m_objSetups.Rows.Count);
    Assert.Equal(3, LastRequestTypeKey());
  }

  [Fact]
  public void SaveOfAnUnknownTypeAddsNothingAndOfAnEmptyOneUsesKey1()
  {
    CreateOwnerAccountSetupMainApplet l_objApplet=Open();
    int l_iRows=m_objSetups.Rows.Count;
    Pick(l_objApplet, "BOGUS\n");
    l_objApplet.OnClickSaveOwnerAccountSetup();
    Assert.Equal(l_iRows, m_objSetups.Rows.Count);
    // For an unknown type, the save only posts a validation message against the edit box.
    Assert.Equal("SetValidationMsg ebRequestType: Unknown request type.", Assert.Single(l_objApplet.Page.Commands).ToString());

    // A blank line chooses the empty string, and the save then stores request type key 1.
    Pick(l_objApplet, "\n");
    Assert.True(l_objApplet.OnClickSaveOwnerAccountSetup().IsSuccess);
    Assert.Equal(l_iRows+1, m_objSetups.Rows.Count);
    Assert.Equal(1, LastRequestTypeKey());
  }
}
