/*
 * Error severities in rising order, with etErrorLast placed after every other member.
 */
namespace AnalyzerInterface
{
    public enum DataErrorType { etNoErrors, etDiagnostic, etInformational, etWarning, etSevere, etErrorLast };
}
