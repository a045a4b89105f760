#pragma warning disable 0414, 1591
#region Designer generated code

using pbr = global::Google.Protobuf.Reflection;

namespace RemoteWpf {
  /// <summary>
  /// Numbers are the wire values; renumbering or reusing one changes how already-serialized
  /// messages decode, and zero is what an unset field reads as.
  /// </summary>
  public enum DataType {
    [pbr::OriginalName("String")] String = 0,
    [pbr::OriginalName("DateTime")] DateTime = 1,
    [pbr::OriginalName("Double")] Double = 2,
    [pbr::OriginalName("Decimal")] Decimal = 3,
    [pbr::OriginalName("Long")] Long = 4,
    [pbr::OriginalName("Int32")] Int32 = 5,
  }

  /// <summary>
  /// Default is zero, so a message that never sets this field reads as Default, not Off.
  /// </summary>
  public enum CurrencyFormatType {
    [pbr::OriginalName("Default")] Default = 0,
    [pbr::OriginalName("Off")] Off = 1,
    [pbr::OriginalName("ImplicitL10NFormat")] ImplicitL10NFormat = 2,
  }

  /// <summary>
  /// OneToOne is zero and therefore the value any unset field reads as.
  /// </summary>
  public enum Cardinality {
    [pbr::OriginalName("OneToOne")] OneToOne = 0,
    [pbr::OriginalName("OneToMany")] OneToMany = 1,
  }

}
#endregion
