/*
 * Holds an error's level, number and message. They are assigned once in the constructor and
 * exposed only through read-only properties.
 */
namespace Evdania.Extran.Simulation {
 internal class ErrorDTO : IErrorDTO {
  private ErrorLevel level;
  private long number;
  private string message;

  public ErrorDTO(ErrorLevel level_, long number_, string message_) {
   level = level_;
   number = number_;
   message = message_;
  }

  public ErrorLevel Level {
   get {
    return level;
   }
  }
  public long Number {
   get {
    return number;
   }
  }
  public string Message {
   get {
    return message;
   }
  }
 }
}
