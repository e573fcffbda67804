/*
 * Names the two choices passed as ICodeRunner.Run's codeProvider argument.
 */
namespace Cube.Recorder
{
  public enum Language
  {
    CSharp,
    VisualBasic
  }
}
