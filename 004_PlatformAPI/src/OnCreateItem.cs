/*
 * Callback for a created item: its ID and whether the legal agreement is still unaccepted.
 */
using System;

namespace PlatformAPI
{
	public delegate void OnCreateItem(UInt64 itemID, Boolean agreementNotSigned);
}
