// The program's logging namespace, which SelectPrinterViewModel imports. It holds no type: the
// loggers the program uses are those of CALRITRA.Compagnons.Logging.
namespace CALRITRA.Compagnons.VALMETOR.Logging { }
