/*
 * Builds the source of a recorded UI test with CodeDom. The result is a namespace holding a
 * test-fixture class whose test method declares a proxy from ProxyMonitor.StartTest and wraps
 * recorded actions in try/catch/finally, plus an entry point that runs the test. The constructor
 * builds this skeleton through Initialize and publishes itself as the static Instance. The static
 * On... callbacks use Instance to append calls to the try block and to raise OnNotification with
 * each call's source text. Value changes wait in a one-slot queue that is flushed before any other
 * try statement and by GetCode.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using Cube.Logger;
using System.Collections.Generic;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.Text;
using System.Windows.Automation;

namespace Cube.Recorder
{
    /// <summary>
    /// Holds one code-generation session, a CodeDom tree plus the options and provider that render
    /// it. The static members ProxyVariable, ProxyMonitorType and Instance are shared, so
    /// constructing a second instance repoints every static callback and helper at the newer one.
    /// </summary>
    public class CodingUtilites
    {
        /// <summary>
        /// Every property is assigned before Initialize runs, because Initialize reads the bracing,
        /// namespace, class, method, attribute and proxy names, and GetReferenceList needs a
        /// non-null usingStatements string. Instance is set last, so callbacks only see a fully
        /// built skeleton.
        /// </summary>
        public CodingUtilites(string className, string classNamespace, string methodName, string proxyType,
                              Language language, BracingStyle bracing, string usingStatements, string complierVersion,
                              string testFixtureAttribute, string testAttribute, string proxyVariableName, Action<string> notification)
        {

            Entries = new List<string>();
            UsingStatements = usingStatements;
            ClassName = className;
            NameSpaceName = classNamespace;
            MethodName = methodName;
            TestAttribute = testAttribute;
            TestFixtureAttribute = testFixtureAttribute;
            ProxyType = proxyType;
            // The enum member's name becomes CodeGeneratorOptions.BracingStyle in Initialize.
            // CodeDom's C# generator treats "C" as braces on their own lines and any other value
            // as block style.
            BracketStyle = bracing.ToString();
            CodeProvider = CodeCompiler.GetProvider (language, complierVersion);
            // Goes through the custom add accessor below, and a null notification leaves the
            // handler list unchanged because Delegate.Combine with null returns the other operand.
            OnNotification += notification;
            ProxyVariable = proxyVariableName;
            // Used both as the type whose StartTest is called and as the name on which the catch
            // and finally blocks call ProcessException and TestCompleted.
            ProxyMonitorType = "ProxyMonitor";
            Initialize();
            Instance = this;
        }

        /// <summary>
        /// Clears the static Instance only when it still refers to this object, so finalizing an
        /// older session does not drop a newer one.
        /// </summary>
        ~CodingUtilites ()
        {
            if (Instance == this)
            {
                Instance = null;
            }
        }

        /// <summary>
        /// Read by every static On... callback, which logs and returns without recording anything
        /// while it is null.
        /// </summary>
        public static CodingUtilites Instance
        {
            get;
            set;
        }

        private Action<string> m_onNotification;

        /// <summary>
        /// Both accessors update the delegate field without a lock. They read the current list,
        /// build the combined or reduced list, and CompareExchange stores it only if the field
        /// still equals what was read. Otherwise they retry with the value that was actually found.
        /// </summary>
        public event Action <string> OnNotification
        {
            add       
            {
                Action<string> piOnNotification = m_onNotification;
                Action<string> comparand;
                do
                {
                    comparand = piOnNotification;
                    Action<string> combined = (Action<string>)Delegate.Combine(comparand, value);
                    // CompareExchange returns the field's value before the call, so a result other
                    // than comparand means another thread changed the list and the loop rebuilds
                    // from that newer list.
                    piOnNotification = Interlocked.CompareExchange<Action<string>>(ref m_onNotification, combined, comparand);
                }
                while (piOnNotification != comparand);

            }
            remove    
            {
                Action<string> piOnNotification = m_onNotification;
                Action<string> comparand;
                do
                {
                    comparand = piOnNotification;
                    Action<string> remaining = (Action<string>)Delegate.Remove(comparand, value);
                    piOnNotification = Interlocked.CompareExchange<Action<string>>(ref m_onNotification, remaining, comparand);
                }
                while (piOnNotification != comparand);
            }
        }

        /// <summary>
        /// Names of variable declarations already written into the try block. AddAPICode uses it to
        /// skip a repeated declaration, and Initialize empties it.
        /// </summary>
        public List<String> Entries { get; protected set; }
        public String UsingStatements { get; set; }
        public String TestAttribute { get; set; }
        /// <summary>
        /// Static, so the variable name given to the most recent constructor is what
        /// CreateApiVariableInitialization embeds in the generated service-proxy call.
        /// </summary>
        public static String ProxyVariable { get; set; }
        public static String ProxyMonitorType { get; set; }
        public String TestFixtureAttribute { get; set; }
        public CodeCompileUnit Ccu { get; protected set; }
        /// <summary>
        /// Another name for Ccu, and both read and write the same compile unit.
        /// </summary>
        public CodeCompileUnit CompileUnit
        {
            get { return Ccu; }
            protected set { Ccu = value; }
        }

        public CodeNamespace NameSpace { get; protected set; }
        public CodeTypeDeclaration TestClass { get; protected set; }
        public CodeMemberMethod TestMethod { get; protected set; }
        public CodeMemberMethod EntryPoint { get; protected set; }
        /// <summary>
        /// The try statement inside the test method that receives recorded actions. Every Add...
        /// method and the queue methods do nothing while it is null.
        /// </summary>
        protected CodeTryCatchFinallyStatement TestTryCatch { private get; set; }

        /// <summary>
        /// Holds at most one pending value change, which has not yet been placed in the try block.
        /// </summary>
        private QueuedCode Queue
        {
            get;
            set;
        }

        protected CodeGeneratorOptions CodeOptions
        {
            get; set;
        }

        public class Settings
        {
            public Settings()
            {

            }
        }

        public String ClassName { get; set; }
        public String NameSpaceName { get; set; }
        public String MethodName { get; set; }
        public String BracketStyle { get; set; }
        public String ProxyType { get; set; }
        public CodeDomProvider CodeProvider { get; protected set; }

        /// <summary>
        /// Rebuilds the whole tree from the current properties, so calling it again discards every
        /// recorded statement and clears Entries. The order matters: the proxy declaration is added
        /// before the try statement, so it sits outside the try and remains in scope for the catch
        /// and finally blocks.
        /// </summary>
        public void Initialize()
        {
            CodeGeneratorOptions cgo = new CodeGeneratorOptions();
            cgo.BracingStyle = BracketStyle;
            CodeOptions = cgo;
            Entries.Clear();
            CompileUnit = new CodeCompileUnit();
            NameSpace = new CodeNamespace(NameSpaceName);
            CompileUnit.Namespaces.Add(NameSpace);

            // For example, "System; NUnit.Framework;" splits into "System", "NUnit.Framework" and
            // an empty entry, and the empty entry is skipped here.
            foreach (String reference in GetReferenceList(UsingStatements))
            {
                if (!String.IsNullOrEmpty(reference))
                {
                    NameSpace.Imports.Add(new CodeNamespaceImport (reference));
                }
            }    
            TestClass = new CodeTypeDeclaration(ClassName);
            // The attribute strings are used verbatim as attribute type names, so they must
            // resolve through the imports above.
            TestClass.CustomAttributes.Add(new CodeAttributeDeclaration(TestFixtureAttribute));
            NameSpace.Types.Add(TestClass);

            TestMethod = new CodeMemberMethod();
            TestMethod.CustomAttributes.Add(new CodeAttributeDeclaration(TestAttribute));
            TestClass.Members.Add (TestMethod);
            TestMethod.Name = MethodName;
            TestMethod.Attributes = MemberAttributes.Public;

            // Renders as a static Main method. It stays empty until CreateEntryPointMembers fills
            // it.
            EntryPoint = new CodeEntryPointMethod();
            
            TestClass.Members.Add(EntryPoint);

            // MethodBase.GetCurrentMethod() is passed to StartTest, so the generated test hands
            // its own method to the monitor.
            var typeRef = new CodeTypeReferenceExpression("MethodBase");
            var invokeExp = new CodeMethodInvokeExpression(typeRef, "GetCurrentMethod");



            // Renders as a declaration of type ProxyType named by ProxyVariable, initialized by
            // the generic call ProxyMonitor.StartTest<ProxyType>(MethodBase.GetCurrentMethod()).
            TestMethod.Statements.Add (new CodeVariableDeclarationStatement (ProxyType, ProxyVariable,
                                         new CodeMethodInvokeExpression(
                                                    new CodeMethodReferenceExpression(
                                                        new CodeTypeReferenceExpression( ProxyMonitorType ),"StartTest",
                                                        new CodeTypeReference(ProxyType)),
                                                        invokeExp)));
            


            // Kept in TestTryCatch, so every later AddTryStatement appends inside this block in
            // recorded order.
            TestTryCatch = new CodeTryCatchFinallyStatement();
            TestMethod.Statements.Add(TestTryCatch);


            CodeCatchClause cl =  new CodeCatchClause("ex", new CodeTypeReference("Exception"));
            // The clause is attached before its statement is added. Because the collection holds
            // the same object, the statement added next still appears in the generated catch
            // block.
            AddCatchStatement(cl);
            // The catch variable is ex, so the generated clause reads catch (Exception ex) and
            // forwards ex to ProxyMonitor.ProcessException.
            cl.Statements.Add (new CodeMethodInvokeExpression (
                                new CodeVariableReferenceExpression(ProxyMonitorType), "ProcessException",
                                new CodeVariableReferenceExpression ("ex")));
           CodeMethodInvokeExpression cmi = new CodeMethodInvokeExpression (
                                new CodeVariableReferenceExpression(ProxyMonitorType), "TestCompleted");

            // Generates a finally block calling ProxyMonitor.TestCompleted(), so it runs whether
            // or not a recorded step throws.
            AddFinallyStatement(cmi);
        }

        /// <summary>
        /// Splits on ';' and trims each entry. Empty entries are kept and left for the caller to
        /// filter, and a null argument throws.
        /// </summary>
        private String[] GetReferenceList(String references)
        {
            String[] refs = references.Split(';');
            for (int i = 0; i < refs.Length; i++)
            {
                refs[i] = refs[i].Trim();
            }
            return refs;
        }

        /// <summary>
        /// Invokes every subscribed handler with the text. With no subscribers it does nothing.
        /// </summary>
        public void FireCodeNotification(String codeString)
        {
            if (m_onNotification != null)
            {
                m_onNotification (codeString);
            }
        }

        /// <summary>
        /// Clears Main first, so repeated calls replace the body instead of duplicating it. For a
        /// class "LoginTest" with method "Run" it generates LoginTest loginTest = new LoginTest();
        /// loginTest.Run();
        /// </summary>
        public void CreateEntryPointMembers ()
        {
            EntryPoint.Statements.Clear();
            CodeObjectCreateExpression objCreate = 
                    new CodeObjectCreateExpression(new CodeTypeReference(TestClass.Name));
            EntryPoint.Statements.Add( new CodeVariableDeclarationStatement(
                                                new CodeTypeReference(TestClass.Name), VarName(TestClass.Name),
                                                 objCreate));

            EntryPoint.Statements.Add (
                new CodeMethodInvokeExpression (
                    new CodeVariableReferenceExpression(VarName(TestClass.Name)), TestMethod.Name));

        }

        /// <summary>
        /// Merges one batch of generated code in three passes. It adds declarations whose names are
        /// new, adds every statement, and adds every import whose namespace string is not already
        /// present. It returns the source of the added declarations and statements, one per line.
        /// Imports reach only the namespace and not the returned text. Each AddTryStatement flushes
        /// a pending value change first, so that change precedes this batch.
        /// </summary>
        public String AddAPICode (CodeGenerationArgs args)
        {
            StringBuilder sb = new StringBuilder();
            foreach (CodeVariableDeclarationStatement cs in args.VariableDeclarations)
            {
                // Null declarations are ignored. A second declaration with a name already in
                // Entries, such as another "loginService", is neither added nor included in the
                // returned text.
                if (cs != null && !Entries.Contains(cs.Name))
                {
                    Entries.Add(cs.Name);
                    AddTryStatement(cs);
                    sb.AppendLine (GetCodeString(cs));
                }
            }


            foreach (CodeStatement ce in args.Expressions)
            {
                AddTryStatement(ce);
                sb.AppendLine (GetCodeString(ce));
            }

            foreach (CodeNamespaceImport cni in args.Imports)
            {
                bool isNew = true;
                foreach ( CodeNamespaceImport cnil in NameSpace.Imports)
                {
                    if (cnil.Namespace == cni.Namespace)
                    {
                        isNew = false;
                        break;
                    }
                }
                if (isNew)
                {
                    NameSpace.Imports.Add (cni);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Flushes a pending value change first, so the last edit appears in the output. It then
        /// renders the whole unit with its imports, class, test method and Main.
        /// </summary>
        public String GetCode()
        {
            FireQueue();
            StringBuilder sb = new StringBuilder();

            using (var sw = new StringWriter(sb))
            {
                CodeProvider.GenerateCodeFromCompileUnit(CompileUnit, sw, CodeOptions);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns an empty string when there is no provider or when rendering throws, and the
        /// exception is logged rather than rethrown.
        /// </summary>
        public String GetCodeString (CodeExpression expression)
        {
            try
            {
                if (CodeProvider == null)
                {
                    return "";

                }
                StringBuilder sb = new StringBuilder();

                using (var sw = new StringWriter(sb))
                {
                    CodeProvider.GenerateCodeFromExpression(expression, sw, CodeOptions);
                }
                return sb.ToString();
            }
            catch(Exception ex)
            {
                RunTimeOutput.LogException (ex);
            }
            return "";
        }

        /// <summary>
        /// Unlike the expression overload, it does not catch exceptions, so a rendering failure
        /// reaches the caller. The IndentedTextWriter indents nested blocks by four spaces.
        /// </summary>
        public String GetCodeString(CodeStatement expression)
        {
            if (CodeProvider == null)
            {
                return "";

            }
            StringBuilder sb = new StringBuilder();

            var sw = new StringWriter(sb);
            var itw = new IndentedTextWriter(sw, "    ");
            CodeProvider.GenerateCodeFromStatement(expression, itw, CodeOptions);
            return sb.ToString();
        }

        /// <summary>
        /// Ignored when the statement is null or there is no try block. A pending item is flushed
        /// into the try block only when it is not a QueuedStatement and its Id differs. Otherwise
        /// the new item simply takes its place.
        /// </summary>
        public void AddQueueTryStatement (QueuedStatement statement)
        {
            if (statement == null ) { return; }
            if (TestTryCatch == null ) { return; }
            if (TestTryCatch != null && Queue != null && !(Queue is QueuedStatement) && Queue.Id != statement.Id ) 
            {
                FireQueue();
            }
            Queue = statement;
        }

        /// <summary>
        /// With the same Id rule, two changes to "form.txtName" leave only the second one pending.
        /// A change to "form.txtAge" then flushes "form.txtName" before taking the slot.
        /// </summary>
        public void AddQueueTryStatement(QueuedExpression expression)
        {
            if (expression == null) { return; }
            if (TestTryCatch == null) { return; }
            if ( (TestTryCatch != null && Queue != null) && !(Queue is QueuedStatement) && Queue.Id != expression.Id) 
            {
                FireQueue();
            }
            Queue = expression;
        }

        /// <summary>
        /// Empties the slot before handing the item to its own AddToTryStatement, which decides how
        /// it enters the try block. Callers can therefore flush repeatedly and an item is added at
        /// most once.
        /// </summary>
        protected void FireQueue ()
        {
            if (Queue == null)
            {
                return;
            }
            QueuedCode q = Queue;
            Queue = null;
            q.AddToTryStatement(TestTryCatch);
        }

        /// <summary>
        /// Flushing before appending keeps recorded order, so a pending value change is written
        /// ahead of this call. CodeStatementCollection wraps the expression in a
        /// CodeExpressionStatement.
        /// </summary>
        public void AddTryStatement(CodeExpression codeExpression)
        {
            FireQueue();
            if (TestTryCatch != null)
            {
                TestTryCatch.TryStatements.Add(codeExpression);
            }

        }

        public void AddTryStatement(CodeStatement codeStatement)
        {
            FireQueue();
            if (TestTryCatch != null)
            {
                TestTryCatch.TryStatements.Add(codeStatement);
            }
        }

        /// <summary>
        /// Catch and finally additions do not flush the queue, because they do not compete with
        /// recorded steps for position in the try block.
        /// </summary>
        public void AddCatchStatement(CodeCatchClause codeCatchClause)
        {
            if (TestTryCatch != null)
            {
                TestTryCatch.CatchClauses.Add(codeCatchClause);
            }
        }

        public void AddFinallyStatement(CodeExpression codeExpression)
        {
            if (TestTryCatch != null)
            {
                TestTryCatch.FinallyStatements.Add(codeExpression);
            }
        }

        public void AddFinallyStatement(CodeStatement codeStatement)
        {
            if (TestTryCatch != null)
            {
                TestTryCatch.FinallyStatements.Add(codeStatement);
            }
        }

    
        /// <summary>
        /// Adds T's namespace to the given imports without checking for duplicates. AddAPICode
        /// removes those duplicates when merging. For T = ILoginService and ProxyVariable "proxy"
        /// it builds ILoginService loginService =
        /// TestServiceFactory.GetServiceProxy&lt;ILoginService&gt;(proxy.Proxy.AUTProcess.Id);
        /// </summary>
        public static CodeVariableDeclarationStatement CreateApiVariableInitialization <T>(CodeNamespaceImportCollection imports)
        {
            Type type = typeof(T);
            imports.Add(new CodeNamespaceImport(type.Namespace));
            CodeExpression ceg = new CodeTypeReferenceExpression(new CodeTypeReference("TestServiceFactory"));

            return new CodeVariableDeclarationStatement(new CodeTypeReference(type.Name), InterfaceName(type.Name),
                                                new CodeMethodInvokeExpression (
                                                        new CodeMethodReferenceExpression(ceg, "GetServiceProxy", new CodeTypeReference (type.Name)),
                                                                new CodeExpression [] 
                                                                {
                                                                        new CodePropertyReferenceExpression (
                                                                            new CodePropertyReferenceExpression (
                                                                                new CodePropertyReferenceExpression (
                                                                                        new CodeVariableReferenceExpression(ProxyVariable), "Proxy"),
                                                                                        "AUTProcess"),
                                                                                        "Id") 
                                                                }));
 
        }

        /// <summary>
        /// Calls the method with no arguments on the variable that CreateApiVariableInitialization
        /// names for the same type. ILoginService with method Login gives loginService.Login().
        /// </summary>
        public static CodeMethodInvokeExpression FactoryMethodInvoke (Type type, MethodBase method)
        {
            CodeExpression ceg = new CodeVariableReferenceExpression(InterfaceName(type.Name));
            return new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(ceg, method.Name));
        }


        /// <summary>
        /// The target string is parsed as a plain dotted path, without a this prefix, and each
        /// argument goes through CreateParameter. A null array adds no arguments, and an
        /// unsupported argument type throws.
        /// </summary>
        public static CodeMethodInvokeExpression CreateMethodInvokeExpression(String targetObjectPath,  String methodName,
                        params object[] primtiveParams)
        {
            CodeMethodInvokeExpression cmie = new CodeMethodInvokeExpression(CreateReferenceExpressionFromString(targetObjectPath,false),
                                                                                methodName);
            if (primtiveParams != null)
            {
                foreach (object p in primtiveParams)
                {
                    cmie.Parameters.Add(CreateParameter(p));
                }
            }
            return cmie;

        }

        public static CodeMethodInvokeExpression CreateMethodInvokeExpression(CodeExpression targetObject, String methodName,
                        params object[] primtiveParams)
        {
            CodeMethodInvokeExpression cmie = new CodeMethodInvokeExpression(targetObject, methodName);
            if (primtiveParams != null )
            {
                foreach (object p in primtiveParams)
                {

                    cmie.Parameters.Add(CreateParameter(  p));
                }
            }
            return cmie;

        }



        /// <summary>
        /// This utility takes a path in the format Type1.Property1.Property2....PropertyN and produces
        /// a Code Expression for it.  The path primarily refers to static types
        /// </summary>
        public static CodeExpression CreateReferenceExpressionFromPaths(List<String> referencePaths)
        {
            // An empty list returns null, because the loop never runs.
            CodeExpression curRef = null;
            CodeExpression priorRef = null; ;
            foreach ( String path in referencePaths)
            {
                if (priorRef == null)
                {
                    //The first entry is the root, so it becomes a variable reference.
                    curRef = new CodeVariableReferenceExpression(path);
                }
                else
                {
                    // For ["Form1", "Panel", "Button"], the loop builds Form1, then Form1.Panel,
                    // then Form1.Panel.Button, each wrapping the previous reference.
                    curRef = new CodePropertyReferenceExpression(priorRef, path);
                }
                priorRef = curRef;
            }
            return curRef;
        }

        /// <summary>
        /// This utility takes a path in the format Type1.Property1.Property2....PropertyN and produces
        /// a Code Expression for it.  When referenceIsProperty is set, the path is based on the "this" reference.
        /// </summary>
        public static CodeExpression CreateReferenceExpressionFromString(String referenceString, bool referenceIsProperty)
        {
            // Leading and trailing dots and spaces are removed before splitting, so "
            // .form.txtName. " yields form.txtName, or this.form.txtName when referenceIsProperty
            // is true. An empty string produces one variable reference with an empty name.
            String[] path = referenceString.Trim(new char[] { '.', ' '}).Split(new char[] { '.' });
            CodeExpression returnValue = null;
            CodeExpression priorRef = referenceIsProperty ? new CodeThisReferenceExpression(): null;

            foreach (String refEntry in path)
            {
                if (priorRef == null)
                {
                    returnValue = new CodeVariableReferenceExpression(refEntry);
                }
                else
                {
                    returnValue = new CodePropertyReferenceExpression(priorRef, refEntry);
                }
                priorRef = returnValue;
            }
            return returnValue;
        }

        /// <summary>
        /// Checks cases in order: a ParamRef supplies its own expression, null and primitive or
        /// string values become literals, and an enum becomes Type.Member. Anything else throws
        /// InvalidDataException.
        /// </summary>
        public static CodeExpression CreateParameter(object value)
        {
            //If the value is a ParamRef
            if (value is CodingUtilites.ParamRef)
                return ((CodingUtilites.ParamRef)value).CreateExpression();

            //Null, primitives and strings keep their value
            if (value == null)
                return new CodePrimitiveExpression(null);
            // IsPrimitive excludes decimal and DateTime, so passing either reaches the exception
            // below.
            if (value.GetType().IsPrimitive || value.GetType().Equals (typeof (string)))
                return new CodePrimitiveExpression(value);

            //An enum becomes a reference to its member
            if (value is Enum)
            {
                CodeVariableReferenceExpression baseref = new CodeVariableReferenceExpression();
                // Only the enum's simple type name is used, so DayOfWeek.Monday renders as
                // DayOfWeek.Monday and the generated code needs the enum's namespace imported.
                baseref.VariableName = value.GetType().Name;

                return new CodePropertyReferenceExpression()
                {
                    PropertyName = Enum.GetName(value.GetType(), value),
                    TargetObject = baseref
                };
            }

            throw new InvalidDataException("CodeGenUtils.CreateParameter: Input is not a supported type");
        }

        /// <summary>
        /// This class is meant to take the place of a path and serves as a holder for a "possible" reference
        /// path." An object using this instead of an actualy object reference (most object type variables
        /// should great ParamRef) will mark the path as "possible" which means that CodeGenUtilities will
        /// first verify that the path is valid before creating a code expression to reference it.  This 
        /// is useful for paths which may terminate at a method and not a property. (Think of accessing the
        /// CollectionPage object's AddPage Method.  The CollectionPage could be null (or not) and the AddPage
        /// is a method not a property since it will return a control.
        /// </summary>
        public class ParamRef
        {
            /// <summary>
            /// IsMethod keeps its default false, so this form always yields a plain reference path
            /// without a this prefix.
            /// </summary>
            public ParamRef(String referenceString)
            {
                Str = referenceString;
                IsProperty = false;
                IsProperty = false;
            }

            public ParamRef(String referenceString, bool isProperty, bool isMethod)
            {
                Str = referenceString;
                IsProperty = isProperty;
                IsMethod =  isMethod;
            }

            protected bool IsProperty { get; private set; }
            protected bool IsMethod { get; private set; }
            protected String Str { get; private set; }

            /// <summary>
            /// Matches the outer CreateParameter except that it has no null case, so the value must
            /// not be null because GetType would throw. Unsupported types throw
            /// InvalidCastException here instead of InvalidDataException.
            /// </summary>
            public static CodeExpression CreateParameter(object value)
            {
                //If the value is a ParamRef
                if (value is CodingUtilites.ParamRef)
                    return ((CodingUtilites.ParamRef)value).CreateExpression();

                //Primitives and strings keep their value
                if ((value.GetType().IsPrimitive || value.GetType().Equals (typeof (string))))
                    return new CodePrimitiveExpression(value);

                //An enum becomes a reference to its member
                if (value is Enum)
                {
                    CodeVariableReferenceExpression baseref = new CodeVariableReferenceExpression();
                    baseref.VariableName = value.GetType().Name;

                    return new CodePropertyReferenceExpression()
                    {
                        PropertyName = Enum.GetName(value.GetType(), value),
                        TargetObject = baseref
                    }; 
                }


                throw new InvalidCastException("CodeGenUtils.CreateParameter: Input is not a supported type");
            }

            /// <summary>
            /// When IsMethod is set, the last segment is taken as the method name and the rest as
            /// the target. "page.Collection.AddPage" becomes page.Collection.AddPage(). A single
            /// segment falls back to a reference. The method branch assigns the shortened path back
            /// to Str and builds its target without a this prefix.
            /// </summary>
            public CodeExpression CreateExpression()
            {
                if (IsMethod)
                {
                    String[] parts = Str.Split(new char[] { '.' });
                    if (parts.Length < 2)
                        return CodingUtilites.CreateReferenceExpressionFromString(Str, IsProperty);

                    String method = parts[parts.Length - 1];
                    Str = Str.Replace("." + method, "");

                        return CodingUtilites.CreateMethodInvokeExpression(Str, method);

                }
                return CodingUtilites.CreateReferenceExpressionFromString(Str, IsProperty);
            }        
        }


        /// <summary>
        /// Creates a variable name for code gen from a name by lower-casing its first letter.
        /// </summary>
        public static String VarName(String name)
        {
            // Lower-cases the first character with the current culture and keeps the rest, so
            // "LoginTest" gives "loginTest". An empty string throws, because name[0] does not
            // exist.
            return name[0].ToString().ToLower() + name.Substring(1);
        }

        /// <summary>
        /// Creates a variable name for code gen from an interface name (a leading 'I' is removed, then the first letter is lower-cased).
        /// </summary>
        public static String InterfaceName(String name)
        {
           // Only the first character is tested, so any name beginning with 'I' loses it:
           // "ILoginService" gives "loginService", while "LoginService" also gives "loginService".
           return name.StartsWith("I") ? VarName(name.Remove(0, 1)) : VarName(name);
        }

        /// <summary>
        /// Creates a variable name for code gen given a Type.
        /// </summary>
        public static String VarName(Type type)
        {
            return VarName(type.Name);
        }

        /// <summary>
        /// Seralizes a CodeGenerationArgs object into Base64 for passing around as a string.
        /// </summary>
        public static String SerializeCodeGenerator(CodeGenerationArgs args)
        {
            // Every object in the argument graph must be serializable, or Serialize throws. The
            // bytes are then returned as Base64 text.
            BinaryFormatter bf = new BinaryFormatter();
            MemoryStream ms = new MemoryStream();
            bf.Serialize(ms, args);
            byte[] bytes = ms.ToArray();

            return Convert.ToBase64String(bytes);
        }

        public static CodeGenerationArgs DeserializeCodeGenerator(String base64String)
        {
            // Invalid Base64 throws FormatException before any deserialization starts.
            byte[] bytes = Convert.FromBase64String(base64String);
            MemoryStream ms = new MemoryStream(bytes);
            BinaryFormatter bf = new BinaryFormatter();
            // Only the types that a CodeGenerationArgs graph holds are read back.
            bf.Binder = new CodeGenerationArgsBinder();

            // Fails with SerializationException as soon as the binder meets a type outside its
            // allowed set.
            return (CodeGenerationArgs)bf.Deserialize(ms);
        }

        /// <summary>
        /// Binds the CodeDom types, collections and primitives that SerializeCodeGenerator writes; any other type in the stream is refused.
        /// </summary>
        private sealed class CodeGenerationArgsBinder : SerializationBinder
        {
            /// <summary>
            /// Accepts only types from an assembly whose simple name is mscorlib, System or the one
            /// defining CodeGenerationArgs, loaded by assembly-qualified name. For example,
            /// System.CodeDom.CodePrimitiveExpression from System passes. An unresolved or
            /// disallowed type throws.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                String name = new AssemblyName(assemblyName).Name;
                Type type = (name == "mscorlib" || name == "System" || name == typeof(CodeGenerationArgs).Assembly.GetName().Name) ? Type.GetType(typeName + ", " + assemblyName) : null;
                if (type == null || !IsAllowed(type))
                    throw new SerializationException("Unexpected type in code generation data: " + typeName);
                return type;
            }

            /// <summary>
            /// Checks recursively: arrays by element type, and List, Dictionary and KeyValuePair by
            /// every type argument. List&lt;CodeStatement&gt; passes, while Dictionary&lt;string,
            /// Type&gt; fails because Type is not listed. StringComparer subclasses from the core
            /// library are allowed, as are ListDictionary and its nested types.
            /// </summary>
            private static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());
                if (type.IsGenericType)
                    return (type.GetGenericTypeDefinition() == typeof(List<>) || type.GetGenericTypeDefinition() == typeof(Dictionary<,>)
                        || type.GetGenericTypeDefinition() == typeof(KeyValuePair<,>)) && Array.TrueForAll(type.GetGenericArguments(), IsAllowed);
                return type.IsPrimitive || type == typeof(string) || type == typeof(object) || type == typeof(CodeGenerationArgs)
                    || (type.Namespace == "System.CodeDom" && type.Assembly == typeof(CodeObject).Assembly)
                    || type == typeof(ArrayList) || type == typeof(Hashtable) || (typeof(StringComparer).IsAssignableFrom(type) && type.Assembly == typeof(string).Assembly)
                    || type == typeof(System.Collections.Specialized.ListDictionary) || type.DeclaringType == typeof(System.Collections.Specialized.ListDictionary);
            }
        }

        /// <summary>
        /// Builds the target as a plain dotted path and calls methodName on it with the converted
        /// arguments.
        /// </summary>
        private static CodeMethodInvokeExpression GetMethodExpression (string referencePath, string methodName, object[] callParams)
        {
            CodeExpression refPath = CodingUtilites.CreateReferenceExpressionFromString(referencePath, false);
            if (refPath != null)
            {
                return CodingUtilites.CreateMethodInvokeExpression(refPath, methodName, callParams);
            }
            return null;        
        }

        /// <summary>
        /// Shared pattern of the recording callbacks: log and return when no session exists;
        /// otherwise append the call to the try block, flushing a pending value change first, and
        /// publish the same call's source text.
        /// </summary>
        public static void OnInvoked(string referencePath, string methodName, params object[] parameters)
        {
            if (Instance == null)
            {
                RunTimeOutput.Log(InfoType.Info, "CodingUtilites not instanced");
                return;
            }
            CodeMethodInvokeExpression cmi = GetMethodExpression (referencePath, methodName, parameters);
            Instance.AddTryStatement(cmi);
            Instance.FireCodeNotification(Instance.GetCodeString (cmi));
        }

        /// <summary>
        /// Ignores methodName and always records a call named Invoke on the path.
        /// </summary>
        public static void OnPureInvoke(string referencePath, string methodName, params object[] parameters)
        {
            if (Instance == null)
            {
                RunTimeOutput.Log(InfoType.Info, "CodingUtilites not instanced");
                return;
            }
            CodeMethodInvokeExpression cmi = GetMethodExpression (referencePath, "Invoke", parameters);
            Instance.AddTryStatement(cmi);
            Instance.FireCodeNotification(Instance.GetCodeString(cmi));
        }

        public static void OnSelect(string referencePath, string methodName, params object[] parameters)
        {
            if (Instance == null)
            {
                RunTimeOutput.Log(InfoType.Info, "CodingUtilites not instanced");
                return;
            }
            CodeMethodInvokeExpression cmi = GetMethodExpression (referencePath, methodName, parameters);
            Instance.AddTryStatement(cmi);
            Instance.FireCodeNotification(Instance.GetCodeString(cmi));
        }

        /// <summary>
        /// Requires at least one argument, because parameters[0] supplies the queued Text. The call
        /// is queued under referencePath, so repeated edits of one element keep only the latest in
        /// the code. A notification is still raised for every edit.
        /// </summary>
        public static void OnValueChange(string referencePath, string methodName, params object[] parameters)
        {
            if (Instance == null)
            {
                RunTimeOutput.Log(InfoType.Info, "CodingUtilites not instanced");
                return;
            }
            CodeMethodInvokeExpression cmi = GetMethodExpression (referencePath, methodName, parameters);
            var cmiq = new QueuedExpression() { Expression = cmi, Id = referencePath, Text = parameters [0].ToString()};
            Instance.AddQueueTryStatement(cmiq);
            Instance.FireCodeNotification(Instance.GetCodeString(cmiq.Expression));
        }        

        /// <summary>
        /// Records and publishes the expand call in the same way as OnInvoked.
        /// </summary>
        public static void OnExpand(string referencePath, string methodName, params object[] parameters)
        {
            if (Instance == null)
            {
                RunTimeOutput.Log(InfoType.Info, "CodingUtilites not instanced");
                return;
            }
            CodeMethodInvokeExpression cmi = GetMethodExpression (referencePath, methodName, parameters);
            Instance.AddTryStatement(cmi);
            Instance.FireCodeNotification(Instance.GetCodeString(cmi));
        }

        /// <summary>
        /// Records and publishes the toggle call in the same way as OnInvoked.
        /// </summary>
        public static void OnToggle(string referencePath, string methodName, params object[] parameters)
        {
            if (Instance == null)
            {
                RunTimeOutput.Log(InfoType.Info, "CodingUtilites not instanced");
                return;
            }
            CodeMethodInvokeExpression cmi = GetMethodExpression(referencePath, methodName, parameters);
            Instance.AddTryStatement(cmi);
            Instance.FireCodeNotification(Instance.GetCodeString(cmi));
        }        
    }
}
