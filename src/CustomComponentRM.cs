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
       #endregion
       #region Методы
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
