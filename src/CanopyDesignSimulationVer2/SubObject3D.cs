/*
 * Declares a sub-object whose only state is one untyped ArrayList, VertexArray.
 */
using System.Collections;

namespace CanopyDesignSimulationVer2 {
    class SubObject3D {
        public ArrayList VertexArray;
    }
}
