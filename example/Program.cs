/*
 * Creates a rule or module from an assembly path and GUID argument, then prints its type name.
 */
using System;
using Autodesk.AdvanceSteel.DotNetHelper;

IAstNetRuleLoader11 loader = new AstNetRuleLoader11();
object created = args[0] == "rule"
    ? loader.GetRule(args[1], new Guid(args[2]))
    : loader.GetNSAModule(args[1], new Guid(args[2]));
Console.WriteLine(created.GetType().FullName);
