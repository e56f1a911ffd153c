// Stand-in for CONTPAQi's data and SDK libraries: namespaces that the program imports but takes nothing from.
// Each holds one internal marker so that the namespace exists.
namespace IdeaSys.Contpaqi.Comercial.Sql { internal static class Marker { } }
namespace IdeaSys.Contpaqi.Comercial.Sql.Models { internal static class Marker { } }
namespace IdeaSys.Contpaqi.Comercial.Sql.Models.Comun { internal static class Marker { } }
namespace IdeaSys.Contpaqi.Comercial.Sql.Requests { internal static class Marker { } }
namespace IdeaSys.Contpaqi.Comercial.Sdk { internal static class Marker { } }
namespace IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Base { internal static class Marker { } }
namespace IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Comun { internal static class Marker { } }
namespace IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Coms.Contpaqi.Comercial.Sdk.Mappers.Ventas { internal static class Marker { } }
namespace IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Class.Models { internal static class Marker { } }
namespace IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Common { internal static class Marker { } }
namespace IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Empresa { internal static class Marker { } }
namespace IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Constants { internal static class Marker { } }
namespace IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Services { internal static class Marker { } }
namespace IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Exceptions { internal static class Marker { } }
namespace IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Helpers { internal static class Marker { } }
namespace IdeaSys.Contpaqi.Comercial.Sdk.Abstractions.Models.Admin { internal static class Marker { } }
namespace IdeaSys.Contpaqi.Comercial.Sdk.Enumeradores { internal static class Marker { } }
namespace IdeaSys.Contpaqi.Comercial.Sdk.Extras { internal static class Marker { } }
namespace IdeaSys.Contpaqi.Comercial.Sdk.Extras.Enums { internal static class Marker { } }
namespace IdeaSys.Contpaqi.Comercial.Sdk.Queries.Empresa { internal static class Marker { } }
