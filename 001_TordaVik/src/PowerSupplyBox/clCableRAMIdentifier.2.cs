namespace TordaVik.PowerSupplyBox
{
}
