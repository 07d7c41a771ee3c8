/// <summary>
/// The publisher accounts whose store pages TsAdsManager.LoadMoreFun opens.
/// </summary>
public enum AccountName
{
	JalvaNex,
	DorralorStudio,
	BrameFen,
	TalriZa,
	BrataLio,
	SelvaLin,
	RenbeBex
}
