/// <summary>
/// Void delegates overloaded by arity under one name, from zero to seven generic parameters; the
/// argument count picks the form, and none returns a value.
/// </summary>
public delegate void UDelegate();

public delegate void UDelegate<T>(T obj);

public delegate void UDelegate<T1, T2>(T1 obj1, T2 obj2);

public delegate void UDelegate<T1, T2, T3>(T1 obj1, T2 obj2, T3 obj3);

public delegate void UDelegate<T1, T2, T3, T4>(T1 obj1, T2 obj2, T3 obj3, T4 obj4);

public delegate void UDelegate<T1, T2, T3, T4, T5>(T1 obj1, T2 obj2, T3 obj3, T4 obj4, T5 obj5);

public delegate void UDelegate<T1, T2, T3, T4, T5, T6>(T1 obj1, T2 obj2, T3 obj3, T4 obj4, T5 obj5, T6 obj6);

public delegate void UDelegate<T1, T2, T3, T4, T5, T6, T7>(T1 obj1, T2 obj2, T3 obj3, T4 obj4, T5 obj5, T6 obj6, T7 obj7);
