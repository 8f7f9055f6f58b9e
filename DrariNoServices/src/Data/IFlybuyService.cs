/*
 * Declares a service for customers and their orders. Its methods create or update the customer,
 * fetch and claim orders and handle incoming messages, and they return nothing. The events report
 * claimed, fetched, completed or failed orders, customer changes and resets.
 */
using System;
using System.Collections.Generic;
using DrariNo.Models.Flybuy;
using System.Collections.ObjectModel;

namespace DrariNo.Services.Data
{
	public interface IFlybuyService
	{
		event EventHandler<Order> OnOrderClaimed;
		event EventHandler<Order> OnOrderFetched;
		event EventHandler<Order> OnOrderCompleted;
		event EventHandler<string> OnUpdateCustomerDetails;
		event EventHandler<string> OnCustomerStateUpdate;
		event EventHandler<string> OnOrderFetchedFailed;
		event EventHandler OnReset;
		/// <summary>
		/// In this file, Customer comes from the Flybuy models namespace, not from the customer
		/// model that the shared service uses.
		/// </summary>
		Customer CreateCustomer();
		Customer CurrentCustomer();
		void UpdateCustomer(Customer customer, string RedeemCode);
		void UpdateCustomerState(Order order, string customerState);
		void Logout();
		void OnMessageReceived(IDictionary<string, string> data);
		void FetchUnclaimedOrder(string code);
		void ClaimOrder(Customer customer, string code);
		void FetchOrders();
		/// <summary>
		/// Orders is a settable observable collection, and GetOrders also returns one.
		/// </summary>
		ObservableCollection<Order> Orders { get; set; }
		ObservableCollection<Order> GetOrders();
		void RegisterMessages();
	}
}
