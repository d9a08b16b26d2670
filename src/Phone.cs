/*
 * Pairs an address string with an enum tag saying how it is written.
 */
namespace Conecta3VNET
{

		public enum AddressType
		{
			Unknown,
			International,
			National,
			NetworkSpecific,
			Subscriber,
			Alphanumeric,
			Abbreviated,
		}

		public struct PhoneAddress
		{
			public AddressType AddressType;
			public string Address;
		}
}
