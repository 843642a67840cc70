<%@ WebHandler Language="C#" Class="Stubs.ChinaPayRefundGateway" %>
