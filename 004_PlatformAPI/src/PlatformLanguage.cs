/*
 * Supported languages, numbered from 0 with English; the rest follow in declaration order.
 */
namespace PlatformAPI
{
	public enum PlatformLanguage
	{
		English = 0,
		Polish,
		German,
		Spanish,
		French,
		BrazilianPortuguese,
		Russian,
		Japanese,
		Korean,
		TraditionalChinese,
		SimplifiedChinese
	}
}
