/// <summary>
/// Values are explicit, so reordering the members leaves their numbers unchanged.
/// </summary>
public enum GADInAppResolution {
  RESOLUTION_SUCCESS     =  0,  // Purchase was successful.
  RESOLUTION_FAILURE     =  1,  // Generic error.
  RESOLUTION_INVALID_PRODUCT  =  2,  // Invalid product specified.
  RESOLUTION_CANCELLED    =  3,  // User canceled the purchase.
};
