/*
 * Declares a delegate that fills a CodeGenerationArgs, and an interface that runs a code string in
 * a chosen language and returns a string array.
 */
using System.Collections.Generic;

namespace Cube.Recorder
{
  public delegate void GenerateCodeDelegate(CodeGenerationArgs args);
  public interface ICodeRunner
  {
    string[] Run(Language codeProvider, string compilerVersion, 
      string codeString, IList<string> assemblies, string entryClass, string staticEntryMethod);
  }
}
