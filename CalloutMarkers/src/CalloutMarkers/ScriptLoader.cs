/*
 * Loads code at run time. An embedded resource, chosen by whether LicenseManager reports a
 * license, is decrypted with a key and IV built partly from the license key material. The result
 * is checked for an expected leading marker and compiled from C# source in memory. Three methods
 * of one type in the compiled assembly are looked up by name. The wrapper methods then invoke them
 * with a null target, so the methods must be static. Exceptions they raise arrive wrapped in
 * TargetInvocationException.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Microsoft.CSharp;
using ESRI.ArcGIS.Geometry;
using Strings;

namespace CalloutMarkers
{
  internal class ScriptLoader
  {
    private MethodInfo transformTextMethod;
    private MethodInfo createGeometryMethod;
    private MethodInfo runWithCallbackMethod;

    public ScriptLoader()
    {
      byte[] encryptedScript = ResourceHelper.ReadResourceBytes(ResourceHelper.DecodeBase64Text(LicenseManager.IsLicensed() ? StringTable.StringEntry055() : StringTable.StringEntry054()));
      // The key takes the first eight bytes of the key material and the IV takes the next two, so
      // at least ten bytes are needed.
      byte[] keyMaterial = LicenseManager.GetKeyMaterial();
      byte[] rgbKey = new byte[8]
      {
        keyMaterial[0],
        keyMaterial[1],
        keyMaterial[2],
        keyMaterial[3],
        keyMaterial[4],
        keyMaterial[5],
        keyMaterial[6],
        keyMaterial[7]
      };
      byte[] rgbIV = new byte[16]
      {
        keyMaterial[8],
        keyMaterial[9],
        (byte) 3,
        (byte) 4,
        (byte) 5,
        (byte) 6,
        (byte) 7,
        (byte) 8,
        (byte) 9,
        (byte) 0,
        (byte) 140,
        (byte) 151,
        (byte) 252,
        (byte) 43,
        (byte) 54,
        (byte) 65
      };
      ICryptoTransform decryptor = new RijndaelManaged().CreateDecryptor(rgbKey, rgbIV);
      byte[] inputBuffer = encryptedScript;
      int inputOffset = 0;
      int inputCount = encryptedScript.Length;
      byte[] bytes = decryptor.TransformFinalBlock(inputBuffer, inputOffset, inputCount);
      string source = Encoding.UTF8.GetString(bytes);
      // A wrong key can still produce bytes that decode without error, so the leading marker is
      // what rejects such output before compiling.
      if (!source.StartsWith(ResourceHelper.DecodeBase64Text(StringTable.StringEntry056())))
        throw new Exception(StringTable.StringEntry057());
      Dictionary<string, string> providerOptions = new Dictionary<string, string>();
      string key = StringTable.StringEntry058();
      // The compiler version option follows the running CLR, taking its major and minor parts:
      // runtime 4.0.30319 gives "4.0".
      string compilerVersion = StringTable.StringEntry059() + Environment.Version.ToString(2);
      providerOptions[key] = compilerVersion;
      CompilerParameters options = new CompilerParameters(new string[2]
      {
        StringTable.StringEntry060(),
        StringTable.StringEntry061()
      });
      options.IncludeDebugInformation = false;
      options.GenerateExecutable = false;
      options.GenerateInMemory = true;
      string[] sources = new string[1]{ source };
      CompilerResults compilerResults = new CSharpCodeProvider(providerOptions).CompileAssemblyFromSource(options, sources);
      // The error collection includes warnings too, so any compiler warning also fails
      // construction.
      if (compilerResults.Errors.Count > 0)
        throw new ArgumentException(StringTable.StringEntry062());
      Type type = compilerResults.CompiledAssembly.GetType(StringTable.StringEntry063());
      this.transformTextMethod = type.GetMethod(StringTable.StringEntry064());
      this.createGeometryMethod = type.GetMethod(StringTable.StringEntry065());
      this.runWithCallbackMethod = type.GetMethod(StringTable.StringEntry066());
    }

    public string TransformText(string text)
    {
      object[] parameters = new object[1]{ (object) text };
      return (string) this.transformTextMethod.Invoke((object) null, parameters);
    }

    public IGeometry CreateGeometry(Func<double, object> function, double firstValue, double secondValue)
    {
      object[] parameters = new object[3]{ (object) function, (object) firstValue, (object) secondValue };
      return (IGeometry) this.createGeometryMethod.Invoke((object) null, parameters);
    }

    public void RunWithCallback(string input, Action<string> callback)
    {
      object[] parameters = new object[2]{ (object) input, (object) callback };
      this.runWithCallbackMethod.Invoke((object) null, parameters);
    }
  }
}
