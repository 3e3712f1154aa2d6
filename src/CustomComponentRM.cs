using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace ZennoRix.Tools
{
   /// <summary>
   /// переопределяем класс ComponentResourceManager для определения  сборки с ресурсами
   /// </summary>
   public partial class CustomComponentRM : ComponentResourceManager
   {
       #region Поля
       private Assembly resourceAssembly;
       private Assembly defaultAssembly;
       private Type resourceType;
       /// <summary>
       /// Key that CheckMainAssembly looks up to see whether resourceAssembly carries the resources.
       /// </summary>
       private const string SourceAssemblyName = "SourceAssemblyName";
       #endregion
       #region Методы
       /// <summary>
       /// Reads the resources of resourceType from resourceAssembly, or from defaultAssembly when
       /// resourceAssembly carries none.
       /// </summary>
       public CustomComponentRM(Assembly resourceAssembly, Assembly defaultAssembly, Type resourceType)
           : base(resourceType)
       {
           this.resourceAssembly = resourceAssembly;
           this.defaultAssembly = defaultAssembly;
           this.resourceType = resourceType;
           MainAssembly = resourceAssembly;
           CheckMainAssembly();
       }
       /// <summary>
       /// Probes the resource manager with a lookup; if that lookup throws, resources are taken
       /// from defaultAssembly instead of the current main assembly.
       /// </summary>
       private void CheckMainAssembly()
       {
           try
           { base.GetString(SourceAssemblyName); }
           catch { MainAssembly = defaultAssembly; }
       }
       #endregion
   }
}
