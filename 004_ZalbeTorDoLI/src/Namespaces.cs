// Namespaces that the files import but whose types this library does not carry: each is
// declared here, empty, so that those using directives resolve.
namespace ZalbeTor.DoLI.DocumentsClasses { }

namespace ZalbeTor.DoLI.Extensions { }

namespace ZalbeTor.DoLI.Identity { }

namespace ZalbeTor.DoLI.Primitives { }

namespace ZalbeTor.DoLI.Sms { }

namespace ZalbeTor.DoLI.Validation { }
