/*
 * Enums for purchase state, Fuse error codes and gender.
 */
using UnityEngine;

namespace FuseMisc
{
    public enum IAPState { PURCHASED,
        CANCELED,
        REFUNDED	}

    public enum FuseError { 
						/// <summary>
						/// NONE is listed first, so it is the zero value and a default FuseError
						/// means no error.
						/// </summary>
						NONE,
                            // ads
                            NOT_CONNECTED,
                            REQUEST_FAILED,
						        SERVER_ERROR,
						        BAD_DATA,
						        SESSION_FAILURE,
						        INVALID_REQUEST,
						        UNDEFINED,
											}

    public enum Gender { UNKNOWN,
        MALE,
        FEMALE,
        UNDECIDED,
        WITHHELD }
}
