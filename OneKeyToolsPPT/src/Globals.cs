/*
 * Keeps process-wide static references to the add-in instance and the Office tools factory, and
 * each can be set only once: a second assignment throws NotSupportedException. The ribbon
 * collection is built lazily on the first read of Ribbons, using the factory's ribbon factory.
 * Factory must therefore be assigned before Ribbons is first read.
 */
namespace OneKeyTools_PPT
{
    using System;
    
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "16.0.0.0")]
    internal sealed class Globals
    {
        private static global::OneKeyTools_PPT.ThisAddIn _ThisAddIn;
        
        private static global::Microsoft.Office.Tools.Factory _factory;
        
        private static global::OneKeyTools_PPT.ThisRibbonCollection _ThisRibbonCollection;
        
        /// <summary>
        /// A private constructor means the class is only ever used through its static members.
        /// </summary>
        private Globals()
        {
        }
        
        internal static global::OneKeyTools_PPT.ThisAddIn ThisAddIn
        {
            get
            {
                return _ThisAddIn;
            }
            set
            {
                // Assigning null while the field is still unset leaves it unset, so a later real
                // assignment still succeeds.
                if ((_ThisAddIn == null))
                {
                    _ThisAddIn = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        internal static global::Microsoft.Office.Tools.Factory Factory
        {
            get
            {
                return _factory;
            }
            set
            {
                if ((_factory == null))
                {
                    _factory = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        internal static global::OneKeyTools_PPT.ThisRibbonCollection Ribbons
        {
            get
            {
                if ((_ThisRibbonCollection == null))
                {
                    // If Factory has not been set yet, _factory is null and this line throws
                    // NullReferenceException.
                    _ThisRibbonCollection = new global::OneKeyTools_PPT.ThisRibbonCollection(_factory.GetRibbonFactory());
                }
                return _ThisRibbonCollection;
            }
        }
    }
}
