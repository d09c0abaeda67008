/*
 * Callback signatures for redeem outcomes: success handlers get the code and an Offer, failure
 * handlers get a FailReason and CodeErrorInfo, and the automatic handler gets only an Offer.
 */
namespace Batch
{
    public delegate void RedeemCodeSuccessHandler(string code, Offer offer);
    
    public delegate void RedeemCodeFailedHandler(string code, FailReason reason, CodeErrorInfo infos);
    
    public delegate void RedeemURLFailedHandler(string code, FailReason reason, CodeErrorInfo infos);
    
    public delegate void RedeemURLSuccessHandler(string code, Offer offer);
    
    public delegate void RedeemURLCodeFoundHandler(string code);
    
    public delegate void RedeemAutomaticOfferHandler(Offer offer);
}
