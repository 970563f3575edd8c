// Stand-in for the LM-X licence client, whose client store belongs to a licence system that
// cannot be had here. It always refuses: nothing is written to the store.
using System;

namespace XFormation
{
    public class LMX
    {
        public void Init()
        {
        }

        public void ClientStoreSave(string name, byte[] data)
        {
            throw new InvalidOperationException("No licence client store is available.");
        }

        public void Free()
        {
        }
    }
}
