using System;

namespace GARRITIX
{
	/// <summary>
	/// Holds public string names for the most common shader properties so that these can be easily
	/// looked up via an inspector.
	/// </summary>
	[Serializable]
	public enum CommonShaderProperties {
		/// <summary>
		/// Unity stores serialized enums by number, so reordering these members changes the
		/// selections saved in the inspector.
		/// </summary>
		_MainTex,
		_BumpMap,
		_Cube,
		_DecalTex,
		_Detail,
		_ParallaxMap,
		Other
	}
}
