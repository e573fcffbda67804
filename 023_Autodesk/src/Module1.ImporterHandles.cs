/*
 * Builds the importer's stream-format opcode handlers in native memory and registers each one with
 * the importer's toolkit. It also provides helpers that let native structs hold managed objects
 * through GCHandle values. Each handle struct keeps a GCHandle, as a 64-bit integer, in its first
 * eight bytes. The usual call order is Allocate (an empty Normal handle), then Write (set the
 * target), then any number of Reads, then one Free, which releases the handle and zeroes the slot.
 * The last three helpers work on raw container and iterator memory by reading the first eight
 * bytes as an address.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Diagnostics;
using System.Collections.Generic;

using Autodesk.Catalyst.Components.Core.Math;
using Autodesk.Catalyst.Components.Framework.Objects;
using Autodesk.Catalyst.Components.Interfaces.Core;
using Autodesk.Catalyst.Components.Interfaces.Framework;
using Autodesk.Catalyst.Components.Model.Objects;

internal partial class Module1 {
    /// <summary>
    /// Native allocator used for every opcode handler below; it takes a byte count and returns a
    /// raw block, and callers treat a null return as allocation failure.
    /// SuppressUnmanagedCodeSecurity skips the runtime's security stack walk on each call.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    internal extern static unsafe void* AllocateNative(ulong size);
    /// <summary>
    /// Native release routine; its address is passed to the cleanup helper so a block from
    /// AllocateNative is returned when a handler constructor throws partway through.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    internal extern static unsafe void FreeNative(void* memory);
    /// <summary>
    /// Binds a handler object to an integer opcode inside the given toolkit;
    /// RegisterImporterHandlers calls it once for each of the twenty-four handlers.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.Unmanaged)]
    [DllImport(NativeModule, CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    internal extern static unsafe void RegisterOpcodeHandler(BStreamFileToolkit* toolkit, int opcode, BBaseOpcodeHandler* handler);

    /// <summary>
    /// Creates twenty-four handler objects in two phases and then registers them. Phase one gives
    /// each handler a native block from AllocateNative and constructs it in place. Phase two calls
    /// RegisterOpcodeHandler for each one, in the same order, on importer-&gt;m_pToolkit. The
    /// importer pointer is only dereferenced in phase two, so it must be valid by then. If any
    /// constructor throws, the exception leaves the method before any registration happens.
    /// </summary>
    internal static unsafe void RegisterImporterHandlers(CHoopsImporter* importer) {
        // Several handler classes appear more than once, under different opcodes: two ellipse,
        // three circle, two polygon and two matrix handlers. Each local is assigned exactly once
        // in its block below.
        CHoopsTKEllipseHandler* ellipseOpcode;
        CHoopsTKEllipseHandler* EllipseOpcode;
        CHoopsTKCircleHandler* CircleOpcode;
        CHoopsTKCircleHandler* circleOpcode;
        CHoopsTKCircleHandler* unitCircleOpcode;
        CHoopsTKNURBSCurveHandler* NURBS_curveOpcode;
        CHoopsTKPolygonHandler* polygonOpcode;
        CHoopsTKPolygonHandler* PolygonOpcode;
        CHoopsTKLineHandler* lineSetOpcode;
        CHoopsTKRenderingOptionsHandler* renderingOptionsOpcode;
        CHoopsTKCompressionHandler* compressionOpcode;
        CHoopsW3DImageHandler* W3dImageOpcode;
        CHoopsTKCameraHandler* cameraOpcode;
        CHoopsTKVisibilityHandler* visibilityOpcode;
        CHoopsTKTextureHandler* textureDefinitionOpcode;
        CHoopsTKColorRGBHandler* rgbColorOpcode;
        CHoopsTKColorHandler* colorIndexOpcode;
        CHoopsTKHeuristicsHandler* HeuristicsOpcode;
        CHoopsTKIncludeSegmentHandler* includeSegmentOpcode;
        CHoopsTKMatrixHandler* MatrixOpcode;
        CHoopsTKMatrixHandler* ModellingMatrixOpcode;
        CHoopsTKCloseSegmentHandler* SegmentEnd;
        CHoopsTKOpenSegmentHandler* segmentOpcode;
        CHoopsTKShellHandler* shellOpcode;
        // The block size comes from sizeof of the handler struct, so the native memory exactly
        // fits the object that the constructor builds in place.
        CHoopsTKShellHandler* shellOpcodeMemory = (CHoopsTKShellHandler*)AllocateNative((ulong)sizeof(CHoopsTKShellHandler));
        // This flag records whether the block below finished. The finally clause reads it to
        // decide whether the raw memory must be handed back.
        bool shellOpcodeConstructed = false;
        try {
            // A null block means allocation failed. In that case no constructor runs and the
            // handler pointer becomes null instead.
            if (shellOpcodeMemory != null) {
                // The constructor runs on the raw block and returns the typed pointer that is
                // later passed to RegisterOpcodeHandler.
                shellOpcode = ConstructShellHandler(shellOpcodeMemory);
                shellOpcodeConstructed = true;
            } else {
                // On allocation failure the local is null, and that null value is what gets passed
                // to RegisterOpcodeHandler for opcode 83.
                shellOpcode = null;
                // The flag is set even in the null branch, so the finally clause never tries to
                // release a block that was never obtained.
                shellOpcodeConstructed = true;
            }
        } finally {
            // The flag can only still be false here if the constructor threw. A normal exit, with
            // or without memory, always sets it to true first.
            if (!shellOpcodeConstructed) {
                // On that exceptional path the helper receives FreeNative's address and the
                // half-built block, so the memory goes back to the native allocator. The exception
                // then keeps propagating out of the method.
                ___CxxCallUnwindDelDtor(&FreeNative, shellOpcodeMemory);
            }
        }
        // The same allocate, construct and cleanup pattern is repeated for the open-segment
        // handler. Its constructor takes no opcode argument, and it is registered under 40.
        CHoopsTKOpenSegmentHandler* segmentOpcodeMemory = (CHoopsTKOpenSegmentHandler*)AllocateNative((ulong)sizeof(CHoopsTKOpenSegmentHandler));
        bool segmentOpcodeConstructed = false;
        try {
            if (segmentOpcodeMemory != null) {
                segmentOpcode = ConstructOpenSegmentHandler(segmentOpcodeMemory);
                segmentOpcodeConstructed = true;
            } else {
                segmentOpcode = null;
                segmentOpcodeConstructed = true;
            }
        } finally {
            if (!segmentOpcodeConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, segmentOpcodeMemory);
            }
        }
        // The close-segment handler follows the same pattern and is registered under 41, next to
        // the open-segment handler's 40.
        CHoopsTKCloseSegmentHandler* SegmentEndMemory = (CHoopsTKCloseSegmentHandler*)AllocateNative((ulong)sizeof(CHoopsTKCloseSegmentHandler));
        bool SegmentEndConstructed = false;
        try {
            if (SegmentEndMemory != null) {
                SegmentEnd = ConstructCloseSegmentHandler(SegmentEndMemory);
                SegmentEndConstructed = true;
            } else {
                SegmentEnd = null;
                SegmentEndConstructed = true;
            }
        } finally {
            if (!SegmentEndConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, SegmentEndMemory);
            }
        }
        // The matrix handler constructor receives the opcode it will be registered under. This
        // instance gets 37, and the registration call below also uses 37.
        CHoopsTKMatrixHandler* ModellingMatrixOpcodeMemory = (CHoopsTKMatrixHandler*)AllocateNative((ulong)sizeof(CHoopsTKMatrixHandler));
        bool ModellingMatrixOpcodeConstructed = false;
        try {
            if (ModellingMatrixOpcodeMemory != null) {
                // If these two numbers differ, the handler's own opcode and its toolkit slot would
                // disagree. Change both together.
                ModellingMatrixOpcode = ConstructMatrixHandler(ModellingMatrixOpcodeMemory, 37);
                ModellingMatrixOpcodeConstructed = true;
            } else {
                ModellingMatrixOpcode = null;
                ModellingMatrixOpcodeConstructed = true;
            }
        } finally {
            if (!ModellingMatrixOpcodeConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, ModellingMatrixOpcodeMemory);
            }
        }
        // This is a second instance of the same matrix handler class, built with 36 and registered
        // under 36. The constructor argument is the only thing that tells it apart from the
        // instance above.
        CHoopsTKMatrixHandler* MatrixOpcodeMemory = (CHoopsTKMatrixHandler*)AllocateNative((ulong)sizeof(CHoopsTKMatrixHandler));
        bool MatrixOpcodeConstructed = false;
        try {
            if (MatrixOpcodeMemory != null) {
                MatrixOpcode = ConstructMatrixHandler(MatrixOpcodeMemory, 36);
                MatrixOpcodeConstructed = true;
            } else {
                MatrixOpcode = null;
                MatrixOpcodeConstructed = true;
            }
        } finally {
            if (!MatrixOpcodeConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, MatrixOpcodeMemory);
            }
        }
        // The include-segment handler is built without an opcode argument and is registered under
        // 60.
        CHoopsTKIncludeSegmentHandler* includeSegmentOpcodeMemory = (CHoopsTKIncludeSegmentHandler*)AllocateNative((ulong)sizeof(CHoopsTKIncludeSegmentHandler));
        bool includeSegmentOpcodeConstructed = false;
        try {
            if (includeSegmentOpcodeMemory != null) {
                includeSegmentOpcode = ConstructIncludeSegmentHandler(includeSegmentOpcodeMemory);
                includeSegmentOpcodeConstructed = true;
            } else {
                includeSegmentOpcode = null;
                includeSegmentOpcodeConstructed = true;
            }
        } finally {
            if (!includeSegmentOpcodeConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, includeSegmentOpcodeMemory);
            }
        }
        // The heuristics handler takes no constructor argument and is registered under 72.
        CHoopsTKHeuristicsHandler* HeuristicsOpcodeMemory = (CHoopsTKHeuristicsHandler*)AllocateNative((ulong)sizeof(CHoopsTKHeuristicsHandler));
        bool HeuristicsOpcodeConstructed = false;
        try {
            if (HeuristicsOpcodeMemory != null) {
                HeuristicsOpcode = ConstructHeuristicsHandler(HeuristicsOpcodeMemory);
                HeuristicsOpcodeConstructed = true;
            } else {
                HeuristicsOpcode = null;
                HeuristicsOpcodeConstructed = true;
            }
        } finally {
            if (!HeuristicsOpcodeConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, HeuristicsOpcodeMemory);
            }
        }
        // The indexed-color handler is constructed without arguments and is registered under 34.
        CHoopsTKColorHandler* colorIndexOpcodeMemory = (CHoopsTKColorHandler*)AllocateNative((ulong)sizeof(CHoopsTKColorHandler));
        bool colorIndexOpcodeConstructed = false;
        try {
            if (colorIndexOpcodeMemory != null) {
                colorIndexOpcode = ConstructColorHandler(colorIndexOpcodeMemory);
                colorIndexOpcodeConstructed = true;
            } else {
                colorIndexOpcode = null;
                colorIndexOpcodeConstructed = true;
            }
        } finally {
            if (!colorIndexOpcodeConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, colorIndexOpcodeMemory);
            }
        }
        // The RGB color handler is a separate class from the indexed one above and is registered
        // under 126.
        CHoopsTKColorRGBHandler* rgbColorOpcodeMemory = (CHoopsTKColorRGBHandler*)AllocateNative((ulong)sizeof(CHoopsTKColorRGBHandler));
        bool rgbColorOpcodeConstructed = false;
        try {
            if (rgbColorOpcodeMemory != null) {
                rgbColorOpcode = ConstructColorRGBHandler(rgbColorOpcodeMemory);
                rgbColorOpcodeConstructed = true;
            } else {
                rgbColorOpcode = null;
                rgbColorOpcodeConstructed = true;
            }
        } finally {
            if (!rgbColorOpcodeConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, rgbColorOpcodeMemory);
            }
        }
        // The texture handler follows the same pattern and is registered under 116.
        CHoopsTKTextureHandler* textureDefinitionOpcodeMemory = (CHoopsTKTextureHandler*)AllocateNative((ulong)sizeof(CHoopsTKTextureHandler));
        bool textureDefinitionOpcodeConstructed = false;
        try {
            if (textureDefinitionOpcodeMemory != null) {
                textureDefinitionOpcode = ConstructTextureHandler(textureDefinitionOpcodeMemory);
                textureDefinitionOpcodeConstructed = true;
            } else {
                textureDefinitionOpcode = null;
                textureDefinitionOpcodeConstructed = true;
            }
        } finally {
            if (!textureDefinitionOpcodeConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, textureDefinitionOpcodeMemory);
            }
        }
        // The visibility handler follows the same pattern and is registered under 86.
        CHoopsTKVisibilityHandler* visibilityOpcodeMemory = (CHoopsTKVisibilityHandler*)AllocateNative((ulong)sizeof(CHoopsTKVisibilityHandler));
        bool visibilityOpcodeConstructed = false;
        try {
            if (visibilityOpcodeMemory != null) {
                visibilityOpcode = ConstructVisibilityHandler(visibilityOpcodeMemory);
                visibilityOpcodeConstructed = true;
            } else {
                visibilityOpcode = null;
                visibilityOpcodeConstructed = true;
            }
        } finally {
            if (!visibilityOpcodeConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, visibilityOpcodeMemory);
            }
        }
        // The camera handler follows the same pattern and is registered under 125.
        CHoopsTKCameraHandler* cameraOpcodeMemory = (CHoopsTKCameraHandler*)AllocateNative((ulong)sizeof(CHoopsTKCameraHandler));
        bool cameraOpcodeConstructed = false;
        try {
            if (cameraOpcodeMemory != null) {
                cameraOpcode = ConstructCameraHandler(cameraOpcodeMemory);
                cameraOpcodeConstructed = true;
            } else {
                cameraOpcode = null;
                cameraOpcodeConstructed = true;
            }
        } finally {
            if (!cameraOpcodeConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, cameraOpcodeMemory);
            }
        }
        // The image handler follows the same pattern; its opcode, 224, is the largest one
        // registered in this method.
        CHoopsW3DImageHandler* W3dImageOpcodeMemory = (CHoopsW3DImageHandler*)AllocateNative((ulong)sizeof(CHoopsW3DImageHandler));
        bool W3dImageOpcodeConstructed = false;
        try {
            if (W3dImageOpcodeMemory != null) {
                W3dImageOpcode = ConstructW3DImageHandler(W3dImageOpcodeMemory);
                W3dImageOpcodeConstructed = true;
            } else {
                W3dImageOpcode = null;
                W3dImageOpcodeConstructed = true;
            }
        } finally {
            if (!W3dImageOpcodeConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, W3dImageOpcodeMemory);
            }
        }
        // The compression handler receives 122 in its constructor and is registered under 122, so
        // the same consistency rule as for the matrix handlers applies.
        CHoopsTKCompressionHandler* compressionOpcodeMemory = (CHoopsTKCompressionHandler*)AllocateNative((ulong)sizeof(CHoopsTKCompressionHandler));
        bool compressionOpcodeConstructed = false;
        try {
            if (compressionOpcodeMemory != null) {
                compressionOpcode = ConstructCompressionHandler(compressionOpcodeMemory, 122);
                compressionOpcodeConstructed = true;
            } else {
                compressionOpcode = null;
                compressionOpcodeConstructed = true;
            }
        } finally {
            if (!compressionOpcodeConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, compressionOpcodeMemory);
            }
        }
        // The rendering-options handler is constructed without an opcode argument and is
        // registered under 82.
        CHoopsTKRenderingOptionsHandler* renderingOptionsOpcodeMemory = (CHoopsTKRenderingOptionsHandler*)AllocateNative((ulong)sizeof(CHoopsTKRenderingOptionsHandler));
        bool renderingOptionsOpcodeConstructed = false;
        try {
            if (renderingOptionsOpcodeMemory != null) {
                renderingOptionsOpcode = ConstructRenderingOptionsHandler(renderingOptionsOpcodeMemory);
                renderingOptionsOpcodeConstructed = true;
            } else {
                renderingOptionsOpcode = null;
                renderingOptionsOpcodeConstructed = true;
            }
        } finally {
            if (!renderingOptionsOpcodeConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, renderingOptionsOpcodeMemory);
            }
        }
        // The line handler follows the same pattern and is registered under 108.
        CHoopsTKLineHandler* lineSetOpcodeMemory = (CHoopsTKLineHandler*)AllocateNative((ulong)sizeof(CHoopsTKLineHandler));
        bool lineSetOpcodeConstructed = false;
        try {
            if (lineSetOpcodeMemory != null) {
                lineSetOpcode = ConstructLineHandler(lineSetOpcodeMemory);
                lineSetOpcodeConstructed = true;
            } else {
                lineSetOpcode = null;
                lineSetOpcodeConstructed = true;
            }
        } finally {
            if (!lineSetOpcodeConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, lineSetOpcodeMemory);
            }
        }
        // The first of two polygon handlers is built with 76. It must stay paired with the
        // registration under 76 further down.
        CHoopsTKPolygonHandler* PolygonOpcodeMemory = (CHoopsTKPolygonHandler*)AllocateNative((ulong)sizeof(CHoopsTKPolygonHandler));
        bool PolygonOpcodeConstructed = false;
        try {
            if (PolygonOpcodeMemory != null) {
                PolygonOpcode = ConstructPolygonHandler(PolygonOpcodeMemory, 76);
                PolygonOpcodeConstructed = true;
            } else {
                PolygonOpcode = null;
                PolygonOpcodeConstructed = true;
            }
        } finally {
            if (!PolygonOpcodeConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, PolygonOpcodeMemory);
            }
        }
        // The second polygon handler uses the same class but is built with 71 and registered under
        // 71. The two differ only in this argument.
        CHoopsTKPolygonHandler* polygonOpcodeMemory = (CHoopsTKPolygonHandler*)AllocateNative((ulong)sizeof(CHoopsTKPolygonHandler));
        bool polygonOpcodeConstructed = false;
        try {
            if (polygonOpcodeMemory != null) {
                polygonOpcode = ConstructPolygonHandler(polygonOpcodeMemory, 71);
                polygonOpcodeConstructed = true;
            } else {
                polygonOpcode = null;
                polygonOpcodeConstructed = true;
            }
        } finally {
            if (!polygonOpcodeConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, polygonOpcodeMemory);
            }
        }
        // The NURBS curve handler is constructed without an opcode argument and is registered
        // under 78.
        CHoopsTKNURBSCurveHandler* NURBS_curveOpcodeMemory = (CHoopsTKNURBSCurveHandler*)AllocateNative((ulong)sizeof(CHoopsTKNURBSCurveHandler));
        bool NURBS_curveOpcodeConstructed = false;
        try {
            if (NURBS_curveOpcodeMemory != null) {
                NURBS_curveOpcode = ConstructNURBSCurveHandler(NURBS_curveOpcodeMemory);
                NURBS_curveOpcodeConstructed = true;
            } else {
                NURBS_curveOpcode = null;
                NURBS_curveOpcodeConstructed = true;
            }
        } finally {
            if (!NURBS_curveOpcodeConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, NURBS_curveOpcodeMemory);
            }
        }
        // The first of three circle handlers is built with 67 and registered under 67.
        CHoopsTKCircleHandler* unitCircleOpcodeMemory = (CHoopsTKCircleHandler*)AllocateNative((ulong)sizeof(CHoopsTKCircleHandler));
        bool unitCircleOpcodeConstructed = false;
        try {
            if (unitCircleOpcodeMemory != null) {
                unitCircleOpcode = ConstructCircleHandler(unitCircleOpcodeMemory, 67);
                unitCircleOpcodeConstructed = true;
            } else {
                unitCircleOpcode = null;
                unitCircleOpcodeConstructed = true;
            }
        } finally {
            if (!unitCircleOpcodeConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, unitCircleOpcodeMemory);
            }
        }
        // The second circle instance gets 99 and is registered under 99.
        CHoopsTKCircleHandler* circleOpcodeMemory = (CHoopsTKCircleHandler*)AllocateNative((ulong)sizeof(CHoopsTKCircleHandler));
        bool circleOpcodeConstructed = false;
        try {
            if (circleOpcodeMemory != null) {
                circleOpcode = ConstructCircleHandler(circleOpcodeMemory, 99);
                circleOpcodeConstructed = true;
            } else {
                circleOpcode = null;
                circleOpcodeConstructed = true;
            }
        } finally {
            if (!circleOpcodeConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, circleOpcodeMemory);
            }
        }
        // The third circle instance gets 92 and is registered under 92. The constructor argument
        // and the registration number must match for all three.
        CHoopsTKCircleHandler* CircleOpcodeMemory = (CHoopsTKCircleHandler*)AllocateNative((ulong)sizeof(CHoopsTKCircleHandler));
        bool CircleOpcodeConstructed = false;
        try {
            if (CircleOpcodeMemory != null) {
                CircleOpcode = ConstructCircleHandler(CircleOpcodeMemory, 92);
                CircleOpcodeConstructed = true;
            } else {
                CircleOpcode = null;
                CircleOpcodeConstructed = true;
            }
        } finally {
            if (!CircleOpcodeConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, CircleOpcodeMemory);
            }
        }
        // The first ellipse handler is built with 69 and registered under 69.
        CHoopsTKEllipseHandler* EllipseOpcodeMemory = (CHoopsTKEllipseHandler*)AllocateNative((ulong)sizeof(CHoopsTKEllipseHandler));
        bool EllipseOpcodeConstructed = false;
        try {
            if (EllipseOpcodeMemory != null) {
                EllipseOpcode = ConstructEllipseHandler(EllipseOpcodeMemory, 69);
                EllipseOpcodeConstructed = true;
            } else {
                EllipseOpcode = null;
                EllipseOpcodeConstructed = true;
            }
        } finally {
            if (!EllipseOpcodeConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, EllipseOpcodeMemory);
            }
        }
        // The second ellipse handler is built with 101 and registered under 101. This is the last
        // allocation, and once it finishes every handler local has been assigned.
        CHoopsTKEllipseHandler* ellipseOpcodeMemory = (CHoopsTKEllipseHandler*)AllocateNative((ulong)sizeof(CHoopsTKEllipseHandler));
        bool ellipseOpcodeConstructed = false;
        try {
            if (ellipseOpcodeMemory != null) {
                ellipseOpcode = ConstructEllipseHandler(ellipseOpcodeMemory, 101);
                ellipseOpcodeConstructed = true;
            } else {
                ellipseOpcode = null;
                ellipseOpcodeConstructed = true;
            }
        } finally {
            if (!ellipseOpcodeConstructed) {
                ___CxxCallUnwindDelDtor(&FreeNative, ellipseOpcodeMemory);
            }
        }
        // Registration starts only after every handler has been constructed. m_pToolkit is read
        // again for each call, and this method keeps no pointer to any handler and never frees
        // them once they are registered.
        RegisterOpcodeHandler(importer->m_pToolkit, 83, (BBaseOpcodeHandler*)shellOpcode);
        RegisterOpcodeHandler(importer->m_pToolkit, 40, (BBaseOpcodeHandler*)segmentOpcode);
        RegisterOpcodeHandler(importer->m_pToolkit, 41, (BBaseOpcodeHandler*)SegmentEnd);
        RegisterOpcodeHandler(importer->m_pToolkit, 37, (BBaseOpcodeHandler*)ModellingMatrixOpcode);
        RegisterOpcodeHandler(importer->m_pToolkit, 36, (BBaseOpcodeHandler*)MatrixOpcode);
        RegisterOpcodeHandler(importer->m_pToolkit, 60, (BBaseOpcodeHandler*)includeSegmentOpcode);
        RegisterOpcodeHandler(importer->m_pToolkit, 72, (BBaseOpcodeHandler*)HeuristicsOpcode);
        RegisterOpcodeHandler(importer->m_pToolkit, 34, (BBaseOpcodeHandler*)colorIndexOpcode);
        RegisterOpcodeHandler(importer->m_pToolkit, 126, (BBaseOpcodeHandler*)rgbColorOpcode);
        RegisterOpcodeHandler(importer->m_pToolkit, 116, (BBaseOpcodeHandler*)textureDefinitionOpcode);
        RegisterOpcodeHandler(importer->m_pToolkit, 86, (BBaseOpcodeHandler*)visibilityOpcode);
        RegisterOpcodeHandler(importer->m_pToolkit, 125, (BBaseOpcodeHandler*)cameraOpcode);
        RegisterOpcodeHandler(importer->m_pToolkit, 224, (BBaseOpcodeHandler*)W3dImageOpcode);
        RegisterOpcodeHandler(importer->m_pToolkit, 122, (BBaseOpcodeHandler*)compressionOpcode);
        RegisterOpcodeHandler(importer->m_pToolkit, 82, (BBaseOpcodeHandler*)renderingOptionsOpcode);
        RegisterOpcodeHandler(importer->m_pToolkit, 108, (BBaseOpcodeHandler*)lineSetOpcode);
        RegisterOpcodeHandler(importer->m_pToolkit, 76, (BBaseOpcodeHandler*)PolygonOpcode);
        RegisterOpcodeHandler(importer->m_pToolkit, 71, (BBaseOpcodeHandler*)polygonOpcode);
        RegisterOpcodeHandler(importer->m_pToolkit, 78, (BBaseOpcodeHandler*)NURBS_curveOpcode);
        RegisterOpcodeHandler(importer->m_pToolkit, 67, (BBaseOpcodeHandler*)unitCircleOpcode);
        RegisterOpcodeHandler(importer->m_pToolkit, 99, (BBaseOpcodeHandler*)circleOpcode);
        RegisterOpcodeHandler(importer->m_pToolkit, 92, (BBaseOpcodeHandler*)CircleOpcode);
        RegisterOpcodeHandler(importer->m_pToolkit, 69, (BBaseOpcodeHandler*)EllipseOpcode);
        // The final registration pairs opcode 101 with the lowercase ellipse handler, built with
        // the same number a few blocks above.
        RegisterOpcodeHandler(importer->m_pToolkit, 101, (BBaseOpcodeHandler*)ellipseOpcode);
    }

    /// <summary>
    /// Recovers the managed object stored in a value handle. The struct's first eight bytes are
    /// read as a GCHandle, and its current Target is returned.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe ValueType ReadValueHandle(ValueHandle* handle) {
        // The stored 64-bit value is the GCHandle itself, not the object's address. That is why it
        // stays valid even if the garbage collector moves the object.
        IntPtr intPtr = new IntPtr(*(long*)handle);
        // A zeroed slot, such as one left by a Free helper, makes GCHandle.FromIntPtr throw
        // InvalidOperationException instead of returning an empty handle.
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        // A handle whose target was never set returns null. A target that is not a value type
        // makes the cast throw InvalidCastException.
        return (ValueType)gcHandle.Target;
    }

    /// <summary>
    /// Performs the same steps as ReadValueHandle, so both return whatever object the handle's
    /// Target currently refers to.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe ValueType ReadValueHandleCopy(ValueHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        return (ValueType)gcHandle.Target;
    }

    /// <summary>
    /// Returns the handle's target as a ComponentDefinition. No Allocate, Write or Free helper for
    /// this handle type appears in this file.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe ComponentDefinition ReadComponentDefinitionHandle(ComponentDefinitionHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        return (ComponentDefinition)gcHandle.Target;
    }

    /// <summary>
    /// Allocates a Normal GCHandle with a null target and writes its integer form into the struct's
    /// first eight bytes. Reads succeed after this and return null until a Write sets a target.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe ComponentInstanceHandle* AllocateComponentInstanceHandle(ComponentInstanceHandle* handle) {
        *(long*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        // The same pointer that came in is returned, so the call can be nested inside an
        // expression that needs the handle.
        return handle;
    }

    /// <summary>
    /// Releases the GCHandle and then zeroes the slot. A second Free or a later Read therefore
    /// fails in FromIntPtr instead of touching a released handle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeComponentInstanceHandle(ComponentInstanceHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        // Once it is freed, the handle no longer keeps its target alive, and the object can be
        // collected if nothing else refers to it.
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    /// <summary>
    /// Replaces the target of an existing handle. The slot must already hold a handle from
    /// AllocateComponentInstanceHandle, or FromIntPtr throws on the zero value.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ComponentInstanceHandle* WriteComponentInstanceHandle(ComponentInstanceHandle* handle, ComponentInstance instance) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        // Setting Target on a Normal handle keeps the instance from being collected until
        // FreeComponentInstanceHandle runs. The value stored in the native struct does not change.
        gcHandle.Target = instance;
        return handle;
    }

    /// <summary>
    /// Returns the target as a ComponentInstance. It returns null if no Write has happened since
    /// Allocate.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe ComponentInstance ReadComponentInstanceHandle(ComponentInstanceHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        return (ComponentInstance)gcHandle.Target;
    }

    /// <summary>
    /// Performs the same steps as ReadComponentInstanceHandle and returns the same object
    /// reference.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe ComponentInstance ReadComponentInstanceHandleCopy(ComponentInstanceHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        return (ComponentInstance)gcHandle.Target;
    }

    /// <summary>
    /// This is the allocate step for a handle that will hold a List&lt;object&gt;. It follows the
    /// same layout and null starting target as the component-instance handle.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe ObjectListHandle* AllocateObjectListHandle(ObjectListHandle* handle) {
        *(long*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeObjectListHandle(ObjectListHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ObjectListHandle* WriteObjectListHandle(ObjectListHandle* handle, List<object> instance) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        gcHandle.Target = instance;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe List<object> ReadObjectListHandle(ObjectListHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        return (List<object>)gcHandle.Target;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe MaterialHandle* AllocateMaterialHandle(MaterialHandle* handle) {
        *(long*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeMaterialHandle(MaterialHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe MaterialHandle* WriteMaterialHandle(MaterialHandle* handle, Material instance) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        gcHandle.Target = instance;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe Material ReadMaterialHandle(MaterialHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        return (Material)gcHandle.Target;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe StringHandle* AllocateStringHandle(StringHandle* handle) {
        *(long*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeStringHandle(StringHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    [SecuritySafeCritical]
    internal static unsafe string ReadStringHandle(StringHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        return (string)gcHandle.Target;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe TranslatorOpenOptionsHandle* AllocateTranslatorOpenOptionsHandle(TranslatorOpenOptionsHandle* handle) {
        *(long*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeTranslatorOpenOptionsHandle(TranslatorOpenOptionsHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe TranslatorOpenOptionsHandle* WriteTranslatorOpenOptionsHandle(TranslatorOpenOptionsHandle* handle, TranslatorOpenOptions instance) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        gcHandle.Target = instance;
        return handle;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe TranslatorImportOptionsHandle* AllocateTranslatorImportOptionsHandle(TranslatorImportOptionsHandle* handle) {
        *(long*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeTranslatorImportOptionsHandle(TranslatorImportOptionsHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe TranslatorImportOptionsHandle* WriteTranslatorImportOptionsHandle(TranslatorImportOptionsHandle* handle, TranslatorImportOptions instance) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        gcHandle.Target = instance;
        return handle;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe TranslatorOpenResultsHandle* AllocateTranslatorOpenResultsHandle(TranslatorOpenResultsHandle* handle) {
        *(long*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeTranslatorOpenResultsHandle(TranslatorOpenResultsHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe TranslatorOpenResultsHandle* WriteTranslatorOpenResultsHandle(TranslatorOpenResultsHandle* handle, TranslatorOpenResults instance) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        gcHandle.Target = instance;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe TranslatorOpenResults ReadTranslatorOpenResultsHandle(TranslatorOpenResultsHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        return (TranslatorOpenResults)gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe TranslatorOpenResults ReadTranslatorOpenResultsHandleCopy(TranslatorOpenResultsHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        return (TranslatorOpenResults)gcHandle.Target;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe TranslatorImportResultsHandle* AllocateTranslatorImportResultsHandle(TranslatorImportResultsHandle* handle) {
        *(long*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeTranslatorImportResultsHandle(TranslatorImportResultsHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe TranslatorImportResultsHandle* WriteTranslatorImportResultsHandle(TranslatorImportResultsHandle* handle, TranslatorImportResults instance) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        gcHandle.Target = instance;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe TranslatorImportResults ReadTranslatorImportResultsHandle(TranslatorImportResultsHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        return (TranslatorImportResults)gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe Application ReadApplicationHandle(ApplicationHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        return (Application)gcHandle.Target;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe ModelDocumentHandle* AllocateModelDocumentHandle(ModelDocumentHandle* handle) {
        *(long*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeModelDocumentHandle(ModelDocumentHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ModelDocumentHandle* WriteModelDocumentHandle(ModelDocumentHandle* handle, ModelDocument instance) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        gcHandle.Target = instance;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe ModelDocument ReadModelDocumentHandle(ModelDocumentHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        return (ModelDocument)gcHandle.Target;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe ComponentInstanceListHandle* AllocateComponentInstanceListHandle(ComponentInstanceListHandle* handle) {
        *(long*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeComponentInstanceListHandle(ComponentInstanceListHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ComponentInstanceListHandle* WriteComponentInstanceListHandle(ComponentInstanceListHandle* handle, List<ComponentInstance> instance) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        gcHandle.Target = instance;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe List<ComponentInstance> ReadComponentInstanceListHandle(ComponentInstanceListHandle* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        return (List<ComponentInstance>)gcHandle.Target;
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe MatrixHandle3d* AllocateMatrixHandle(MatrixHandle3d* handle) {
        *(long*)handle = GCHandle.ToIntPtr(GCHandle.Alloc(null)).ToInt64();
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeMatrixHandle(MatrixHandle3d* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        gcHandle.Free();
        *(long*)handle = 0L;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe MatrixHandle3d* WriteMatrixHandle(MatrixHandle3d* handle, Matrix3d instance) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        gcHandle.Target = instance;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe Matrix3d ReadMatrixHandle(MatrixHandle3d* handle) {
        IntPtr intPtr = new IntPtr(*(long*)handle);
        GCHandle gcHandle = GCHandle.FromIntPtr(intPtr);
        return (Matrix3d)gcHandle.Target;
    }

    /// <summary>
    /// Appends one entry pointer to the segment-entry vector. The vector is reinterpreted as the
    /// generic container base that ContainerPushBack accepts.
    /// </summary>
    internal static unsafe void StoreSegmentEntry(std.SegmentEntryVector* vector, SegmentEntry** value) {
        ContainerPushBack((std.ContainerBase*)vector, value);
    }

    /// <summary>
    /// Treats the container's first eight bytes as an address and returns the location 24 bytes
    /// past it. For example, a stored value of 0x1000 gives 0x1018.
    /// </summary>
    internal static unsafe std.ContainerIterator* GetContainerDataPointer(std.ContainerHandle* container) {
        // The offset is added to the address read from memory, not to the container pointer
        // itself, so the container must already point at valid storage.
        return (std.ContainerIterator*)(*(long*)container + 24L);
    }

    /// <summary>
    /// Two iterators are equal when the first eight bytes of each, the positions they hold, are the
    /// same. Only those bytes are compared, and nothing they point to is read.
    /// </summary>
    internal static unsafe bool IteratorsEqual(std.IteratorHandle* left, std.IteratorHandle* right) {
        return *(long*)left == *(long*)right;
    }
}
