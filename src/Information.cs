namespace HFReader09Demo
{
    // The fields of the last Ethernet module found by the search.
    public static class Information
    {
        public static string IP, username, dsname, mac, portnum, tup, rm, cm, ct, fc, dt, br, pr, bb, rc, ml, md, di, dp, gi, nm;
    }
}
