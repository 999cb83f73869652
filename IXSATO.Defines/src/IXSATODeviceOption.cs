/*
 * Holds one option type, fixed at construction and exposed read-only, for describing a device
 * option.
 */
using System;

namespace IXSATO.Defines {
	public class IXSATODeviceOption {
		private IXSATOOptionType type;
		public IXSATOOptionType Type { get { return type; } }

		public IXSATODeviceOption(IXSATOOptionType type) {
			this.type = type;
		}
		public override string ToString() {
			return typeof(IXSATODeviceOption).Name + "{" + Type + "}";
		}
	}
}
