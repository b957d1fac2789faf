// Stand-in for Exchange Web Services, which is not served here.
namespace Microsoft.Exchange.WebServices.Data;

public class ExchangeService { }
