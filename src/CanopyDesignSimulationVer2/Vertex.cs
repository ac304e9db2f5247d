namespace CanopyDesignSimulationVer2 {
    /// <summary>
    /// Reference type, so assigning a Vertex shares it instead of copying coordinates.
    /// </summary>
    class Vertex {
        public double X;
        public double Y;
        public double Z;
    }
}
