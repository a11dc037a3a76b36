using Welririx.Core;

namespace Welririx.Billing
{
  /// <summary>
  /// The owner account setup component that the applet registers and fetches from CompList.
  /// </summary>
  public interface ICreateNewOwnerAccountSetup
  {
    long CreateNewOwnerAccountSetupKey { get; set; }
    RequestTypeComponent InitialReadingRequestType { get; }
    Result LoadByKey();
    Result Add();
  }
}
