/*
 * Callback after submission, given the item ID and the legal-agreement flag.
 */
using System;

namespace PlatformAPI
{
	public delegate void OnSubmitItem(UInt64 itemID, Boolean agreementNotSigned);
}
