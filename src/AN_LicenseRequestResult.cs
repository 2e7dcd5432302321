/*
 * Lists the outcomes a license check can report. Each member is pinned to an explicit integer from
 * 0 to 9, so casting a numeric result code to this type lands on the same member whatever the
 * declaration order.
 */
using UnityEngine;

/// <summary>
/// Process the request results.
/// </summary>
public enum AN_LicenseRequestResult
{
	/// <summary>
	/// This response means that the user is licensed. You should allow the user access 
	/// to the application.
	/// </summary>
	RESULT_LICENSED = 0,
	/// <summary>
	/// This response indicates that the server can't be contacted. This 
	/// might indicate that the device has no network connectivity, that the 
	/// Market service couldn't contact the license server, or that the 
	/// licensing server could not process the request. <br>
	/// If this response is returned, it's because Marketnative library did 
	/// not get a timely response from the license server; therefore, the 
	/// client should allow the user access. This response is most likely 
	/// caused by temporary server issues. You can decide how to handle 
	/// this response, but we recommend that you perform licensing retries only 
	/// if the response is "retriable", otherwise, a retry is already done by Marketnative
	/// service.
	/// </summary>
	RESULT_RETRY = 1,
	/// <summary>
	/// This response indicates that the server is responding and can manage the request 
	/// but the application is not licensed for the user. The client should not 
	/// allow the user access.
	/// </summary>
	RESULT_NOT_LICENSED = 2,
	/// <summary>
	/// Takes value 3, right after the three RESULT_ members, and is the first of the ERROR_ codes.
	/// It has no summary of its own.
	/// </summary>
	ERROR_CHECK_IN_PROGRESS = 3,
	/// <summary>
	/// The package name given in parameter to the request is invalid.
	/// </summary>
	ERROR_INVALID_PACKAGE_NAME = 4,
	/// <summary>
	/// The public key given in parameter to the request is invalid.
	/// </summary>
	ERROR_INVALID_PUBLIC_KEY = 5,
	/// <summary>
	/// The application is missing the license checking permission. Check the manifest:
	/// android.permission.CHECK_LICENSE
	/// </summary>
	ERROR_MISSING_PERMISSION = 6,
	/// <summary>
	/// Only application signed with the developper certificate is allowed to do 
	/// licensing queries. 
	/// </summary>
	ERROR_NON_MATCHING_UID = 7,
	/// <summary>
	/// According to documentation: not used3, client should allow access.
	/// </summary>
	ERROR_NOT_MARKET_MANAGED = 8,
	/// <summary>
	/// Unknown error. This might also be a submlet of ERROR_CHECK_IN_PROGRESS.
	/// </summary>
	ERROR_UNKNOWN = 9
}
