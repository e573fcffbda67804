/*
 * Holds the pieces of a code unit being generated: a CodeDOM statement collection, a list of
 * variable declarations and a set of namespace imports. Each starts empty and can be swapped out
 * through its property setter, so a handler can add to it in place. The class is marked
 * serializable so an instance can cross a serialization boundary.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;

namespace Cube.Recorder
{
  [Serializable]
  public class CodeGenerationArgs
  {
    private CodeStatementCollection _expressions = new CodeStatementCollection();
    private CodeNamespaceImportCollection _namespaces = new CodeNamespaceImportCollection();
    /// <summary>
    /// This public field is the same list the VariableDeclarations property returns, so writing
    /// through either one changes both.
    /// </summary>
    public List<CodeVariableDeclarationStatement> variableDeclarations = new List<CodeVariableDeclarationStatement>();

    public CodeStatementCollection Expressions
    {
      get
      {
        return this._expressions;
      }
      set
      {
        this._expressions = value;
      }
    }

    public List<CodeVariableDeclarationStatement> VariableDeclarations
    {
      get
      {
        return this.variableDeclarations;
      }
      set
      {
        this.variableDeclarations = value;
      }
    }

    public CodeNamespaceImportCollection Imports
    {
      get
      {
        return this._namespaces;
      }
      set
      {
        this._namespaces = value;
      }
    }
  }
}
