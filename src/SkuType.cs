/*
 * Kind of store product; IAPScript passes Managed to the store as "Managed" and any other kind as
 * "Unmanaged".
 */
public enum SkuType
{
	Managed = 0,
	Unmanaged,
}
