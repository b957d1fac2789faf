namespace RaldaZo;

public class LoginOffice365 : Form
{
    public string SERVER, username;
    public ExchangeService service;
}
