using System.Collections.Generic;
using RalneVik.ThreadingData.Buffers.Data;

namespace RalneVik.ThreadingData.Buffers
{
    /// <summary>
    /// <para> A data container for the render data required to draw a single frame. </para>
    /// <para> Contains a list of RenderData objects which can be pushed back when generated on the
    ///        Gameplay thread. </para>
    /// </summary>
    public class RenderBuffer
    {
        private List<List<RenderData>> _renderData;
        private PresentationData _presentationData;

        public List<List<RenderData>> pRenderData { get { return _renderData; } set { _renderData = value; } }
        public PresentationData pPresentationData { get { return _presentationData; } set { _presentationData = value; } }


        public RenderBuffer( )
        {
            _renderData = new List<List<RenderData>>( );
            _presentationData = new PresentationData( );
        }

        public void Add( List<RenderData> renderData )
        {
            _renderData.Add( renderData );
        }

        /// <summary>
        /// Clears each inner list before dropping it, so lists shared with other owners are emptied
        /// too; the lists must be re-added after a Clear.
        /// </summary>
        public void Clear( )
        {
            for ( int i = 0; i < _renderData.Count; ++i )
            {
                _renderData[i].Clear( );
            }

            _renderData.Clear( );

            _presentationData.Init( );
        }


    }
}
