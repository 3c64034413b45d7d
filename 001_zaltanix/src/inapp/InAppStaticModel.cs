namespace zaltanix.inapp
{
    /// <summary>
    /// A real-money offer from the game data. Resource i of the offer is resource_types[i], granted
    /// resource_amounts[i] times.
    /// </summary>
    public class InAppStaticModel
    {
        public string sku;
        public string featured;
        public string icon;
        public float pseudoprice;
        public string[] resource_types;
        public int[] resource_amounts;

        public string GetResourceType(int index)
        {
            return resource_types[index];
        }

        public int GetResourceAmount(int index)
        {
            return resource_amounts[index];
        }
    }
}
